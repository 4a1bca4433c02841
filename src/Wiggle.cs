/*
 * Sets up a looping local tween between two points mirrored about the object's start position. The
 * offset between them is scaled by range, and the tween is limited to the chosen axis and loop
 * count.
 */
using UnityEngine;


[System.Serializable]
[RequireComponent(typeof(Tweener))]
public class Wiggle : MonoBehaviour {
 private Tweener tweener;
 public float range = 16f;
 public Ease ease = Ease.InOutSin;
 public float time = 1;
 public Vector3 offset = new Vector3(0,1,0);
 public int loops = -1;
 public Axis axis = Axis.XYZ;
 
 public void Start() {
  // offset is scaled in place, so the defaults (0,1,0) * 16 put the ends 16 units below and above
  // the start.
  offset *= range;
  
  Vector3 p2 = new Vector3(transform.localPosition.x + offset.x, transform.localPosition.y + offset.y, transform.localPosition.z + offset.z);
  Vector3 p1 = new Vector3(transform.localPosition.x - offset.x, transform.localPosition.y - offset.y, transform.localPosition.z - offset.z);
  
  tweener = (Tweener)GetComponent(typeof(Tweener));
  tweener.axis = axis;
  
  // Placing the object at p1 first makes the loop run from p1 to p2.
  transform.localPosition = p1;
   
  tweener.isLocal = true;
  tweener.MoveToLoop(p2, time, ease, loops);
 }
}
