/*
 * On the first Jump press, fades the screen to opaque over timeToFade seconds and then streams
 * sceneToLoad through Global.use.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GoSceneOnButtonPressWithFade : MonoBehaviour {
	public Tweener fader;
	/// <summary>
	/// GoOut sets this at once, so Jump presses during or after the fade are ignored.
	/// </summary>
	private bool going;
	public string sceneToLoad;
	public float timeToFade;
	public GoSceneOnButtonPressWithFade(){ timeToFade = 1.0f; }
	public void Update (){
		if (!going && Input.GetButtonDown("Jump")) {
			StartCoroutine_Auto(GoOut());
		}
	}
	public IEnumerator GoOut (){
		going = true;
		fader.alpha.MoveTo(1f, timeToFade);
		yield return new WaitForSeconds(timeToFade);
		Global.use.StartCoroutine_Auto(Global.use.StreamLevel(sceneToLoad));
	}

	public void Main (){
	}
}
