/*
 * Turns this object to face the main camera each LateUpdate, in edit mode as well; oneShot removes
 * the component after one run.
 */
using UnityEngine;
using System;

[AddComponentMenu("Library/3D/Camera Facing Billboard")]
[System.Serializable]
[ExecuteInEditMode]
public class CameraFacingBillboard : MonoBehaviour
{
    public bool yOnly = false ;

    public bool oneShot = false ;

public void  LateUpdate (  )
{
if(yOnly){
// Zeroing x and z makes the look target (camera x, own y, camera z), so the object turns only
// about the vertical.
var dif = (Camera.main.transform.position - this.transform.position);
dif.x = dif.z = 0;
this.transform.LookAt(Camera.main.transform.position - dif);
}else{
this.transform.LookAt(this.transform.position + Camera.main.transform.rotation * Vector3.forward, Camera.main.transform.rotation * Vector3.up);
}
if(this.oneShot)
Destroy(this);}

public void  Main (  )
{
}

}
