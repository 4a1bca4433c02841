using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(Tweener))]
public class Wobble : MonoBehaviour {
 public float range = 16f;
 public Ease ease = Ease.InOutSin;
 public float time = 1;
 public bool useStartRotation = true;
 public bool isLocal = true;
 
 public void Start() {
  float rot = 0;
  if(useStartRotation)rot = (isLocal ? transform.localRotation : transform.rotation).eulerAngles.z;
  Tweener tweener = (Tweener)GetComponent(typeof(Tweener));
  tweener.isLocal = isLocal;
  if(isLocal) {
   // Starts at rot minus range and loops through 2 * range, so the swing is centered on rot.
   transform.localRotation = Quaternion.Euler(0,0,rot - range);
  } else {
   transform.rotation = Quaternion.Euler(0,0,rot - range);
  }
  
  tweener.RotateToLoop(transform.rotation * Quaternion.Euler(0,0,range * 2),time,ease,-1);
 }
}
