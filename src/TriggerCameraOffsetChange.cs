/*
 * Sets the tracked camera's offset when the player enters; the new offset stays after the player
 * leaves.
 */
using UnityEngine;
using System;

[Serializable]
public class TriggerCameraOffsetChange : MonoBehaviour {
    public Vector3 newOffset;
    public TrackAxis trackAxisCamera;

    public void OnTriggerEnter(Collider other) {
      if(other.gameObject.tag == "Player") trackAxisCamera.offset = newOffset;
    }

    public void Main() { }
}
