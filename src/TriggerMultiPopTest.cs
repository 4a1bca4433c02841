/*
 * Only writes a log message when its Activate method is called.
 */
using UnityEngine;

public class TriggerMultiPopTest : MonoBehaviour {
	

	public void Activate(){
		Debug.Log("Multi-Pop Test Activated");
		
	}
}
