/*
 * Runs the attract screen. Start begins GoIn, which fades the scene in over two seconds, shows a
 * click prompt unless a demo is being recorded, and then switches to Wait. Update reacts to a
 * mouse click only in Wait: a click over any collider starts the login flow, and any other click
 * runs GoOut. GoOut hides the prompt, fades the music and screen out over two seconds, and then
 * moves to startMapLocation.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FlowAttractScreen : MonoBehaviour {
	public Material buttonMaterial;
	public Tweener fader;
	public MapLocation startMapLocation;
	/// <summary>
	/// Starts as In, so clicks are ignored until GoIn finishes its fade.
	/// </summary>
	private FlowAttractScreenState state;
	public FlowAttractScreen(){ state = FlowAttractScreenState.In; }
	public void Update (){
		if (state == FlowAttractScreenState.Wait && Input.GetMouseButtonDown(0)) {
			// Raycast reports only whether some collider lies under the pointer, not which one.
			var hit = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition));
			if (hit) {
				Global.instance.FlowLogin(true);
			} else {
				StartCoroutine_Auto(GoOut());
			}
		}
	}
	public void Start (){
		StartCoroutine_Auto(GoIn());
		PlayerData.timerState = TimerState.Stopped;
	}
	public System.Collections.IEnumerator GoIn (){
		state = FlowAttractScreenState.In;
		fader.alpha.MoveFromTo(1f, 0.0f, 2.0f);
		yield return new WaitForSeconds(2f);
		if (!PlayerData.recordDemo) {
			HelpBox helpBox = (HelpBox) GameObject.FindWithTag("HelpBox")?.GetComponent(typeof(HelpBox));
			if (helpBox) {
				helpBox.PopUp("Click To Continue...", true, buttonMaterial);
			}
		}
		state = FlowAttractScreenState.Wait;
	}

	public System.Collections.IEnumerator GoOut (){
		PlayerData.playingFromBeginning = true;
		// Leaving Wait here stops further clicks from starting GoOut again.
		state = FlowAttractScreenState.Out;
		HelpBox helpBox = (HelpBox) GameObject.FindWithTag("HelpBox")?.GetComponent(typeof(HelpBox));
		if (helpBox) {
			helpBox.Hide();
		}
		new MessageMusicFadeOut(2.0f);
		fader.alpha.MoveTo(1.0f, 2.0f);
		yield return new WaitForSeconds(2f);
		PlayerData.TransitionMapLocation(startMapLocation);
	}

	public void Main (){
	}
}
