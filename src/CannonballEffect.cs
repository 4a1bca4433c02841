/*
 * Spawns spawnEffect at the object's position shifted by -1 on z whenever it enters a collider
 * tagged EffectTrigger.
 */
using UnityEngine;

[System.Serializable]
public class CannonballEffect : MonoBehaviour {
 public GameObject spawnEffect;
 
 public void OnTriggerEnter(Collider other) {
  if(other.tag == "EffectTrigger") {
   Instantiate(spawnEffect, transform.position + new Vector3(0,0,-1), transform.rotation);
  }
 }
}
