/*
 * Opens the gate once: the first Activate shows a hidden renderer, then tweens the object by
 * moveDir, rotates it by rotDir or both over time seconds.
 */
using UnityEngine;


[System.Serializable]
[RequireComponent(typeof(Tweener))]
public class Gate : MonoBehaviour {
 public float time = 2.0f;
 public Ease ease = Ease.OutBounce;
 public bool doMove = true;
 public Vector3 moveDir = new Vector3(0, 2.0f, 0);
 public bool doRot = false;
 public Vector3 rotDir = new Vector3(0, 0, 0);
 bool open = false;
 Tweener tweener;
 
 public void Awake() {
  tweener = (Tweener)GetComponent(typeof(Tweener));
 }
 
 public void Activate() {
  Debug.Log("Activate gate: "+gameObject.name);
  if(!open) {
   
   if(renderer && !renderer.enabled)
    renderer.enabled = true;
   
   //doMove
   if(doMove) {
    tweener.MoveTo(transform.position+moveDir,time,ease);
   }
   
   //doRot
   if(doRot) {
    Quaternion q = new Quaternion();
    // Adds rotDir to the current Euler angles; for example, z 0 plus (0,0,90) gives a 90 degree
    // target.
    q.eulerAngles = transform.rotation.eulerAngles+rotDir;
    tweener.RotateTo(q,time,ease);
   }
   
   open = true;
  }
 }
}
