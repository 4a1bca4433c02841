/*
 * Makes the object pulse: each frame adds the sine of a running timer to its starting x scale and
 * the opposite sine to its y scale, so one axis widens as the other narrows.
 */
using UnityEngine;

[System.Serializable]
public class Boing : MonoBehaviour {
 
 public Vector3 startScale;
 public Vector3 scaleOff = new Vector3(1,1,0);
 
 public float theSpeed = 1;
 public float timer = 0;
 
 public void Start() {
  startScale = transform.localScale;
 }
 
 public void Update() { 
  timer += Time.deltaTime*theSpeed;
  float newScale = startScale.x + Mathf.Sin(timer) * scaleOff.x;Vector3 scale = transform.localScale;
scale.x = newScale;
transform.localScale = scale;
  newScale = startScale.y + Mathf.Sin(timer*-1) * scaleOff.y;scale = transform.localScale;
scale.y = newScale;
transform.localScale = scale;
 }
}
