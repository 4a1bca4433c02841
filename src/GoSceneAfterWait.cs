/*
 * Waits timeToWait seconds after Start, one by default, then streams the named scene through a
 * coroutine run on Global.use.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GoSceneAfterWait : MonoBehaviour {
	public float timeToWait;
	public string scene;
	public GoSceneAfterWait(){ timeToWait = 1.0f; }
	public IEnumerator Start (){
		yield return new WaitForSeconds(timeToWait);
		Global.use.StartCoroutine_Auto(Global.use.StreamLevel(scene));
	}

	public void Main (){
	}
}
