/*
 * Sets canPop false on a Poppable entering this trigger and true when it leaves; colliders without
 * a Poppable are ignored.
 */
using UnityEngine;

[System.Serializable]
public class PoppableBlocker : MonoBehaviour
{
	public void OnTriggerEnter( Collider other )
	{
		Poppable p = (Poppable)other.GetComponent( typeof(Poppable) );
		if ( p )
			p.canPop = false;
	}
	public void OnTriggerExit( Collider other )
	{
		Poppable p = (Poppable)other.GetComponent( typeof(Poppable) );
		if ( p )
			p.canPop = true;
	}
}
