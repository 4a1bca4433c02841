/*
 * Pushes the attached rigidbody each frame with a force from the raw horizontal and vertical axes,
 * scaled by frame time and moveSpeed.
 */
using UnityEngine;
using System;

[Serializable]
public class ControlBox : MonoBehaviour {
    public float moveSpeed = 100.0f;

    public void Update() {
      Vector3 moveDirection = new Vector3(Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical"), 0);
      rigidbody.AddForce(moveDirection * Time.deltaTime * moveSpeed);
    }

    public void Main() { }
}
