/*
 * When an object tagged Lifeboat enters, starts the FinalHit coroutine on its LifeboatController,
 * so it runs on the controller rather than on this obstacle.
 */
using UnityEngine;

[System.Serializable]
public class WaterObstacleFinalHit : MonoBehaviour
{
	public void OnTriggerEnter( Collider other )
	{
		if( other.gameObject.tag == "Lifeboat")
		{
			LifeboatController plc = (LifeboatController)other.gameObject.GetComponent(typeof(LifeboatController));
			
			if( plc )
				plc.StartCoroutine( plc.FinalHit());
		}
	}
}
