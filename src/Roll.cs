/*
 * Rotates the object by amount each physics step; with onlyIfPopped set, it rotates only while its
 * Poppable is on the MG layer.
 */
using UnityEngine;

[System.Serializable]
public class Roll : MonoBehaviour {
 public Vector3 amount = new Vector3(0,0,2);
 public bool onlyIfPopped = false;
 
 public void FixedUpdate() {
  if(onlyIfPopped) {
   Poppable pop = (Poppable)GetComponent(typeof(Poppable));
   if(pop && pop.GetCurrentPopLayer() == PopLayer.MG) {
    transform.Rotate(amount);
   }
  }else {
   transform.Rotate(amount);
  }
 }
}
