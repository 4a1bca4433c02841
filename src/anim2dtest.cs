/*
 * On each Fire1 press, plays the target's next 2D animation, cycling through them in order; with
 * three animations it plays 0, 1, 2, 0.
 */
using UnityEngine;
using System;

[Serializable]
public class anim2dtest : MonoBehaviour {
    public Transform target;
    private int currAnim = 0;
    public void Update() {
      if(Input.GetButtonDown("Fire1")) {
        AnimationManager2D AM = (AnimationManager2D) target.GetComponent(typeof(AnimationManager2D));
        if(AM == null) throw new Exception("Error: NO MBAROMBAEO");
        AM.PlayAnimation(currAnim % AM.GetLength(), false);
        currAnim++;
      }
    }

    public void Main() { }
}
