/*
 * Sends a "Die" message to any object entering this trigger, and shows a skull icon at its
 * position in the editor.
 */
using UnityEngine;

[System.Serializable]
public class DeathTrigger : MonoBehaviour
{
	public void OnTriggerEnter( Collider other )
	{
		// DontRequireReceiver makes objects without a Die method pass through silently instead of
		// logging an error.
		other.gameObject.SendMessage( "Die", SendMessageOptions.DontRequireReceiver );
	}
	
	public void OnDrawGizmos()
	{
		Gizmos.DrawIcon( transform.position, "Skull And Crossbones Icon.tif" );
	}
}
