/*
 * Raises the moon 50 units at scene start, then starts its descent once, the first time the player
 * enters the trigger.
 */
using UnityEngine;
using System;

[Serializable]
public class TriggerMoonDownBeach1 : MonoBehaviour {
    public MoonMover moonMover;
    private bool done = false;

    public void Start() {
      moonMover.transform.position = moonMover.transform.position + new Vector3(0,50,0);
    }

    public void OnTriggerEnter(Collider other) {
      if(!done && other.gameObject.tag == "Player") {
        done = true;
        moonMover.GoDownBeach1();
      }
    }

    public void Main() { }
}
