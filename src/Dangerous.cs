/*
 * When an object with a PopController enters this trigger, runs that controller's DoDeath
 * coroutine with the danger type, this object and the entering object.
 */
using UnityEngine;

[System.Serializable]
public class Dangerous : MonoBehaviour {
 public Danger dangerType = Danger.EnvironmentalDanger;
 public void OnTriggerEnter(Collider col) {
  PopController spawner = (PopController)col.gameObject.GetComponent(typeof(PopController));
  if(spawner) {
   spawner.StartCoroutine(spawner.DoDeath(dangerType, this.gameObject, col.gameObject));
  }
 }
}
