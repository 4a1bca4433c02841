/*
 * Pushes the rigidbody each frame with a random x and y force scaled by frame time and moveSpeed.
 */
using UnityEngine;

[System.Serializable]
public class EnemyMustacheBox : MonoBehaviour {
 public float moveSpeed = 100;
 
 public void Update() {
  Vector3 d = new Vector3(Random.Range(-100,100),Random.Range(-100,100),0);
  rigidbody.AddForce(d*Time.deltaTime*moveSpeed);
 }
}
