/*
 * On Awake, starts a Tweener loop toward a point height units above the start, over time seconds,
 * with a loop count of -1.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(Tweener))]
public class FlyerInterpolate : MonoBehaviour {
 public Tweener tweener;
 public float height = 2;
 public float time = 1;
 public Ease ease = Ease.InOutSin;
 
 public void Awake() {
  tweener = (Tweener)GetComponent(typeof(Tweener));
  tweener.MoveToLoop(transform.position + new Vector3(0, height , 0),time,ease,-1);
 }
}
