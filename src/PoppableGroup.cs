/*
 * Assigns this group to any Poppable or PopController whose collider enters the trigger and clears
 * that reference on exit. Poppable.DoPop compares these references to decide whether the player
 * may pop an object. Awake only logs a warning when the scale is not (1,1,1).
 */
using UnityEngine;

[System.Serializable]
public class PoppableGroup : MonoBehaviour
{
	public void Awake()
	{
		if( transform.localScale != new Vector3 (1, 1, 1))
		{
			Debug.Log ("WARNING: PoppableGroup scale should be (1,1,1) - problems may occur");
		}
	}
	public void OnTriggerEnter( Collider other )
	{
		Poppable p = (Poppable)other.GetComponent( typeof(Poppable) );
		if ( p )
			p.poppableGroup = (PoppableGroup)GetComponent( typeof(PoppableGroup) );
		
		PopController pc = (PopController)other.GetComponent( typeof(PopController) );
		if ( pc )
			pc.poppableGroup = (PoppableGroup)GetComponent( typeof(PoppableGroup) );
	}
	
	public void OnTriggerExit( Collider other )
	{
		Poppable p = (Poppable)other.GetComponent( typeof(Poppable) );
		// Clears only if the reference still points to this group, so leaving an old group after
		// entering an overlapping one keeps the newer assignment.
		if ( p && p.poppableGroup == (PoppableGroup)GetComponent( typeof(PoppableGroup) ) )
			p.poppableGroup = null;
		
		PopController pc = (PopController)other.GetComponent( typeof(PopController) );
		if ( pc && pc.poppableGroup == (PoppableGroup)GetComponent( typeof(PoppableGroup) ) )
			pc.poppableGroup = null;
	}
}
