/*
 * Eases this object each frame toward the target's position plus offset and shakeOffset. The
 * coordinates that the axis setting leaves out stay at their current values.
 */
using UnityEngine;
using System;

[System.Serializable]
public class TrackAxis : MonoBehaviour
{
    public Vector3 offset = new Vector3 (0, 1, 0) ;

    public Transform target ;

    public float lerpMult = 4 ;

    public bool leadPlayer = false ;

    public Vector3 shakeOffset = new Vector3 (0, 0, 0) ;

    public Axis axis = Axis.X ;

    public Axis distanceAxis = Axis.Z ;

    public void  Update (  )
{
				Vector3 pos = transform.position ;
				
				
				
				// With no target set, the object does not move.
				if (target) {
							Vector3 velPos = new Vector3 (0f, 0f, 0f) ;
							// When leadPlayer is on and the target is tagged Player, the target's
							// PlatformerController x velocity is added, so the follower runs ahead
							// of it.
							if (leadPlayer)
								if (target.tag == "Player")
									velPos.x = ((PlatformerController)target.GetComponent(typeof(PlatformerController))).movement.velocity.x ;
				
							Vector3 targPos = target.transform.position + offset + velPos + shakeOffset ;
							switch (axis) {
										case Axis.X : 
				targPos.y = pos.y ;
				targPos.z =  pos.z ;
				break ;
										case Axis.Y : 
				targPos.x = pos.x ;
				targPos.z = pos.z ;
				break ;
										case Axis.Z : 
				targPos.x = pos.x ;
				targPos.y = pos.y ;
				break ;
				
										case Axis.XY : 
				targPos.z = pos.z ;
				break ;
										case Axis.YZ : 
				targPos.x = pos.x ;
				break ;
										case Axis.XZ : 
				targPos.y = pos.y ;
				break ;
						
						}
						// Each frame closes deltaTime × lerpMult of the gap: at 0.02 s and 4 that
						// is 8%, and Lerp caps the fraction at 1.
						transform.position = Vector3.Lerp (transform.position, targPos, Time.deltaTime * lerpMult) ;
	}
}

public void  Main (  )
{
}

}
