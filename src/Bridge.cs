/*
 * Moves or swings a bridge between its start pose and a target on each Activate, which also fires
 * when a linked Poppable changes into a different pop layer. Each activation flips the sign of
 * dir, which picks the end to head for. Translation goes to the Tweener, with its time set from
 * the remaining distance at a constant speed. Rotation is stepped every frame until the z angle
 * reaches that end.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(Tweener))]
public class Bridge : MonoBehaviour {
 public bool doMove = false;
 public bool doRot = true;
 public float moveTime = 3;
 public Vector3 moveDistance = new Vector3(5,0,0);
 public float moveAngle = 90;
 public Poppable trigger;
 
 int dir = 0;
 Vector3 initialPos;
 float initialRot;
 
 public Tweener tweener;
 PopLayer lastPopState;
 float vel;
 float rotateVel;
 
 public Ease ease = Ease.InOutSin;
 
 public void Start() {
  tweener = (Tweener)GetComponent(typeof(Tweener));
  if(trigger)
   lastPopState = trigger.GetCurrentPopLayer();
  
  initialPos = transform.position;
  initialRot = transform.rotation.eulerAngles.z;
  
  // Speed in units per second; for example, a moveDistance of (5,0,0) over 3 s gives about 1.67.
  vel = Vector3.Distance(initialPos, moveDistance+initialPos)/moveTime;
  // Degrees per second; a Vector2 distance with zero y is just the gap between moveAngle and
  // initialRot, so 90 from 0 over 3 s gives 30.
  rotateVel = Vector2.Distance(new Vector2(moveAngle,0), new Vector2(initialRot,0))/moveTime;
  
  // Starting at -1 makes the first Activate head toward the target end.
  dir = -1;
 }
 
 public void Update() {
  
  if(trigger) {
   if( ((lastPopState != PopLayer.MG) && trigger.GetCurrentPopLayer() == PopLayer.MG) ||
       ((lastPopState != PopLayer.FG) && trigger.GetCurrentPopLayer() == PopLayer.FG) ||
       ((lastPopState != PopLayer.BG) && trigger.GetCurrentPopLayer() == PopLayer.BG)
     )   {
    
    Activate();
   }
   lastPopState = trigger.GetCurrentPopLayer();
  }
  
  if(doRot) {
   // eulerAngles.z wraps into 0 to 360; read it around the middle of the swing so both ends
   // compare right, also where one of them is 0.
   float mid = (initialRot + moveAngle)/2;
   float z = mid + Mathf.DeltaAngle(mid, transform.rotation.eulerAngles.z);
   if(dir > 0) { //fwd
    
    if(moveAngle > initialRot) { //rising bridge
     if(z < moveAngle) {
      transform.Rotate(new Vector3(0,0,rotateVel)*Time.deltaTime);
     }
    }else if(moveAngle < initialRot) { //lowering bridge
     if(z > moveAngle)
      transform.Rotate(new Vector3(0,0,rotateVel)*Time.deltaTime*-1);
    }
    
    
   }else if(dir < 0){
    if(moveAngle > initialRot) { //rising bridge
     if(z > initialRot) {
      transform.Rotate(new Vector3(0,0,rotateVel)*Time.deltaTime*-1);
     }
    }else if(moveAngle < initialRot) { //lowering bridge
     
     if(z < initialRot)
      transform.Rotate(new Vector3(0,0,rotateVel)*Time.deltaTime);
    }
   }
  }
 }
 
 public void Activate() {
  if(doMove) {  
   if(dir < 0) {
    //to max
    tweener.MoveTo(initialPos+moveDistance, Vector3.Distance(initialPos+moveDistance,transform.position)/vel ,ease);
   } else if(dir > 0) {
    //to initial
    tweener.MoveTo(initialPos, Vector3.Distance(initialPos,transform.position)/vel ,ease);
    
   }
  }
  
  //reverse
  dir = dir*-1;
 }
}
