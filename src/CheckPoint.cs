/*
 * Becomes the player's respawn checkpoint when the player enters its trigger, subject to index
 * ordering. It then spawns an effect, raises its flag and creates a MessagePlayerCheckpoint. Awake
 * makes the collider a trigger, uses its own transform when no spawn point is set, finds the
 * player by tag and parks the flag low so the later tween lifts it.
 */
using UnityEngine;

[System.Serializable]
public class CheckPoint : MonoBehaviour {
 public Transform spawnPoint;
 public bool playerFlipH = true;
 public Tweener flag;
 public GameObject checkpointEffect;
 private PlatformerController thePlayer;
 public int index = 0;
 
 
 public void Awake() {
  collider.isTrigger = true;
  if(!spawnPoint)
   spawnPoint = transform;
  
  thePlayer = (PlatformerController)GameObject.FindWithTag("Player").GetComponent(typeof(PlatformerController));
  
  if(flag) {
   flag.isLocal = true;
   flag.axis = Axis.Y;
   Vector3 flagPos = flag.transform.localPosition;
flagPos.y = -1.4f;
flag.transform.localPosition = flagPos;
  }
 }
 
 public void Spawn() {
  if(playerFlipH)
   thePlayer.FlipH(true);
  else
   thePlayer.FlipH(false);
 }
 
 public void OnTriggerEnter(Collider other) {
  if(other.tag == "Player") {
   PlatformerController p = (PlatformerController)other.GetComponent(typeof(PlatformerController));
   bool setNew = false;
   // Index 0 always takes over; otherwise only an index higher than the player's current one does,
   // so walking back to an earlier checkpoint keeps the later one.
   if(index == 0) { //no index control, always set new
    setNew = true;
   } else if(p.checkPointIndex < index) {
    setNew = true;
   }
   
   if(setNew) {
    if(p.checkPoint != this && p.spawnPoint != spawnPoint) {
     Debug.Log("activating checkpoint with index: "+p.checkPointIndex);
     
     //play effect
     if(!checkpointEffect)
      Debug.Log("Warning: checkpointEffect missing");
     else
      Instantiate(checkpointEffect, transform.position, transform.rotation);
     
     p.spawnPoint = spawnPoint;
     p.checkPoint = this;
     p.checkPointIndex = index;
     
     //flag animation
     if(flag)
      flag.MoveTo(new Vector3(0,0.8f,0), .5f, Ease.OutBounce);
     
     MessagePlayerCheckpoint msg = new MessagePlayerCheckpoint(p);
    }
   }
  }
 }
}
