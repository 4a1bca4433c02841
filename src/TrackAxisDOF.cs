/*
 * Snaps this object each frame to the target's position plus offset, then restores from the old
 * position the coordinates the axis setting excludes. X, Y and Z follow only that one coordinate,
 * and any other Axis value follows all three. The code then takes the absolute gap to the target
 * along distanceAxis.
 */
using UnityEngine;
using System;

[System.Serializable]
public class TrackAxisDOF : MonoBehaviour
{
    public float fovFactor = 30f ;

    public float fovToSubFrom = 60f ;

    public Vector3 offset = new Vector3 (0, 1, 0) ;

    public Transform target ;

    public Axis axis = Axis.X ;

    public Axis distanceAxis = Axis.X ;

    public void  Update (  )
{
		Vector3 oldPos = transform.position ;
		
		
		// Newpos reads back the target-plus-offset coordinates, and the switch below puts back the
		// excluded coordinates from oldPos.
		transform.position = target.transform.position + offset ;
		
		Vector3 newPos = transform.position ;
		
		float distAway = 0 ;
		
		switch (axis) {
					case Axis.X : 
								newPos.y = oldPos.y ;
								newPos.z = oldPos.z ;
								break ;
					case Axis.Y : 
								newPos.x = oldPos.x ;
								newPos.z = oldPos.z ;
								break ;
					case Axis.Z : 
								newPos.x = oldPos.x ;
								newPos.y = oldPos.y ;
								break ;
		
		}
		
		transform.position = newPos ;
		
		switch (distanceAxis) {
					case Axis.X:
					distAway = Mathf.Abs(transform.position.x - target.transform.position.x) ;
					break ;
					case Axis.Y:
					distAway = Mathf.Abs(transform.position.y - target.transform.position.y) ;
					break ;
					case Axis.Z:
					distAway = Mathf.Abs(transform.position.z - target.transform.position.z) ;
					break ;
		}
}

public void  Main (  )
{
}

}
