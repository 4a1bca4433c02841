/*
 * On start, if a Tweener is attached, moves the object in a straight line by power over totalTime
 * seconds with no easing.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CannonBall : MonoBehaviour {
 public Vector3 power = new Vector3(0,2,20);
 public float totalTime = 5;
 
 public IEnumerator Start() {
  Tweener t = (Tweener)GetComponent(typeof(Tweener));
  if(t) {
   t.MoveTo(transform.position + power, totalTime, Ease.None);
   yield return new WaitForSeconds(totalTime);
  }
  yield return null;
 }
}
