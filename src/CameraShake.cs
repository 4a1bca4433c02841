/*
 * Shakes a camera for shakeTime seconds after Activate. At most once every interval seconds it
 * writes a random offset into the camera's TrackAxis. Deactivate, which runs when the time is up,
 * sets that offset back to zero.
 */
using UnityEngine;

[System.Serializable]
public class CameraShake : MonoBehaviour {
 public Vector3 shakeMagnitude = new Vector3(1,1,0);
 public float interval = .1f;
 public Camera cam;
 public float shakeTime = 5;
 
 
 float lastInterval = 0;
 float shakeLeft = 0;
 bool shaking = false;
 TrackAxis ta;
 
 public void Activate() {
  shaking = true;
  shakeLeft = shakeTime;
 }
 
 public void Deactivate() {
  shaking = false;
  ta.shakeOffset = new Vector3(0,0,0);
 }
 
 public void Start() {
  ta = (TrackAxis)cam.GetComponent(typeof(TrackAxis));
 }
 
 public void Update() {
  if(shaking) {
   if(interval+lastInterval < Time.time) {
    int neg = Random.value > .5f ? -1 : 1;
    if(!ta)throw new System.Exception("Error: No trackaxis script on given camera "+this.name);
    // Each axis gets -m + 2m * Random.value, so a magnitude of 1 yields an offset from -1 to 1.
    ta.shakeOffset = new Vector3(	(shakeMagnitude.x*-1) + (2*shakeMagnitude.x)*Random.value,
                                    (shakeMagnitude.y*-1) + (2*shakeMagnitude.y)*Random.value,
                                    (shakeMagnitude.z*-1) + (2*shakeMagnitude.z)*Random.value
                                  );
    lastInterval = Time.time;
   }
   shakeLeft -= Time.deltaTime;
   if(shakeLeft <= 0) {
    Deactivate();
   }
  }
 }
}
