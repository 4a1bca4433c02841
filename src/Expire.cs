/*
 * Counts lifeTime down each frame and, once it reaches zero, sends Die, which destroys the object.
 */
using UnityEngine;

[System.Serializable]
public class Expire : MonoBehaviour {
 
 public float lifeTime = 5;
 
 public void Update() {
  lifeTime -= Time.deltaTime;
  if(lifeTime <= 0)
   SendMessage("Die", SendMessageOptions.RequireReceiver);
 }
 
 public void Die() {
  Destroy(gameObject);
 }
}
