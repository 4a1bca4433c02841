using UnityEngine;

[System.Serializable]
public class MoveToData {
 public Vector3 moveTo = new Vector3(0,0,0);
 public Vector3 rotateTo = new Vector3(0,0,0);
 public float time = 3;
 public Ease moveEase = Ease.InOutSin;
 public Ease rotationEase = Ease.InOutSin;
}
 
/// <summary>
/// Plays the moves in order, one per Activate, and undoes the last one on Deactivate.
/// </summary>
[System.Serializable]
public class MoveTo : MonoBehaviour {
 public MoveToData[] moves = new MoveToData[1];
 Tweener tweener;
 Vector3 lastPos;
 Quaternion startRot;
 [HideInInspector]
 public int activations = 0;
 public void Start() {
  tweener = (Tweener)GetComponent(typeof(Tweener));
  lastPos = transform.position;
  startRot = transform.rotation;
 }
 
 public void Update() {
 }
 
 public void Activate() {
  if(activations < moves.Length) {
   // Ignores activation while a move or rotation is still running.
   if(!tweener.IsMoving() && !tweener.IsRotating()) {
    lastPos = transform.position;
    MoveToData d = moves[activations];
    
    tweener.MoveTo(transform.position + d.moveTo,d.time,d.moveEase);
    
    Quaternion rot = Quaternion.Euler(d.rotateTo);
    tweener.RotateTo(rot,d.time,d.rotationEase);
    
    activations += 1;
   }
  }
 }

 public void Deactivate() {
  if(activations > 0) {
   tweener.MoveStop();
   tweener.RotateStop();
   activations -= 1;
   // Deactivate jumps back to the position and rotation from before the last move, without
   // tweening; moves run to their end before the next one starts, so the one before that began
   // at lastPos less its offset.
   transform.position = lastPos;
   transform.rotation = activations > 0 ? Quaternion.Euler(moves[activations - 1].rotateTo) : startRot;
   if(activations > 0) lastPos -= moves[activations - 1].moveTo;
  }
 }
}
