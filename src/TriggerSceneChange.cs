/*
 * When an object tagged checkForTag enters, waits initDelay seconds and then streams sceneToLoad
 * through Global's coroutine.
 */
using UnityEngine;
using System.Collections;

public class TriggerSceneChange : MonoBehaviour {
	
	public string checkForTag;
	public string sceneToLoad;
	public float initDelay = 0.0f;
	
	public IEnumerator OnTriggerEnter ( Collider other ){
		if( other.gameObject.tag == checkForTag)
		{
			yield return new WaitForSeconds(initDelay);
			Global.use.StartCoroutine_Auto( Global.use.StreamLevel(sceneToLoad) );
			
			
		}
	}
	
}
