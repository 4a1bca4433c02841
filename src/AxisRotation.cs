/*
 * Spins this object in place about localAxis, taken in its own local space, at angularFrequency
 * degrees per second.
 */
using UnityEngine;
using System;

[AddComponentMenu("Library/3D/Axis Rotation")]
[System.Serializable]
public class AxisRotation : MonoBehaviour
{
    public Vector3 localAxis = Vector3.forward ;

    public float angularFrequency = 30f ;
    private Transform transformC ;

public void  Start (  )
{
this.transformC = this.transform;}

public void  Update (  )
{
// A value of 30 gives one full turn every 12 seconds.
this.transformC.RotateAround(this.transformC.position, this.transformC.TransformDirection(this.localAxis), this.angularFrequency * Time.deltaTime);}

public void  Main (  )
{
}

}
