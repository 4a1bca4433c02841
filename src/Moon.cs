/*
 * Moves a moon through a small set of states. It bobs up and down in local Y without end.
 * HintState swaps the state and starts EnterState, which may fly the moon off the top or schedule
 * a fade of the scene's ambient light. Update runs that fade per frame from ambStart to ambEnd
 * over ambTime seconds. When the boat intro fade ends, it switches off myLight and returns to
 * Idle.
 */
using UnityEngine;
using System.Collections;


[RequireComponent (typeof(Tweener))]
[System.Serializable]
public class Moon : MonoBehaviour {

	public float		currentStateStrength;
	public MoonState	currentState;

	private Tweener	tweener;
	public Light		myLight;
	
	// Bob
	private float	bobAmount = -5;
	private float	bobTime = 2;
	private Ease	bobEase = Ease.InOutSin;
	
	// Amblight
	private Color	ambStart;
	private Color	ambEnd;
	/// <summary>
	/// Fade progress from 0 to 1; -1 means no fade is running and Update skips it.
	/// </summary>
	private float	ambPerc = -1;
	private Ease	ambEase = Ease.InSin;
	private float	ambTime = 1;
	
	public void Start (){
		tweener = (Tweener)GetComponent (typeof(Tweener));
		tweener.isLocal = true;
		tweener.axis = Axis.Y;
		tweener.MoveToLoop (transform.localPosition + new Vector3 (0, bobAmount, 0), bobTime, bobEase, -1);
		
		// Hint the immediate state
		if (currentState != MoonState.Idle)
			HintState (currentState, 1.0f);
	}

	public void HintState (MoonState state, float strength){
		bool hint = false;
		
		// A full-strength hint always replaces the state; a weaker one only takes effect while
		// Idle, so it cannot interrupt another state.
		if (strength == 1.0f) hint = true;
		else if (currentState == MoonState.Idle) hint = true;
		
		if (hint){
			ExitState (currentState);
			currentState = state;
			currentStateStrength = strength;
			StartCoroutine (EnterState (currentState));
		}
	}
	
	public IEnumerator EnterState (MoonState state) {
		Vector3 pos;
		Debug.Log ("Moon: EnterState(" + state + ")");
		switch (state){
			case MoonState.Idle:
				Vector3 p1 = transform.localPosition;
				tweener.axis = Axis.Y;
				tweener.MoveToLoop (p1 + new Vector3 (0, bobAmount, 0), bobTime, bobEase, -1);
				break;
			case MoonState.FlyOffTop:
				// The fade starts at the same moment as the 2 second flight and also lasts 2
				// seconds, so the light dims to grey as the moon leaves.
				pos = transform.localPosition + new Vector3(0,60,0);
				tweener.MoveTo (pos, 2, Ease.InSin);
				
				ambPerc = 0;
				ambStart = RenderSettings.ambientLight;
				ambEnd = new Color (0.4f, 0.4f, 0.4f);
				ambTime = 2;
				yield return new WaitForSeconds (2);
				break;
			case MoonState.FlyInBoatIntro:
				// Waits 3 seconds before brightening to white; Update returns the moon to Idle
				// when this fade completes.
				yield return new WaitForSeconds (3);
				
				ambPerc = 0;
				ambStart = RenderSettings.ambientLight;
				ambEnd = new Color (1,1,1);
				ambTime = 2;
				break;
			case MoonState.Laugh:
				break;
		}
	}

	public void ExitState (MoonState state){

	}
	
	public void FlyTo (Vector3 pos){

	}
	
	public void Update (){
		if (ambPerc >= 0) {
			// Example: with ambTime 2 at 60 frames per second, each frame adds about 0.0083,
			// reaching 1 after 2 seconds; the cap at 1 keeps progress from overshooting.
			ambPerc += Time.deltaTime * (1 / ambTime);
			if (ambPerc > 1) ambPerc = 1;
			// Each channel is written back separately, so only r, g and b change and the ambient
			// alpha is kept.
			Color ambient = RenderSettings.ambientLight;
			ambient.r = ambStart.r + ((ambEnd.r - ambStart.r) * Interpolation.Lerp (ambPerc, ambEase));
			RenderSettings.ambientLight = ambient;
			ambient = RenderSettings.ambientLight;
			ambient.g = ambStart.g + ((ambEnd.g - ambStart.g) * Interpolation.Lerp (ambPerc, ambEase));
			RenderSettings.ambientLight = ambient;
			ambient = RenderSettings.ambientLight;
			ambient.b = ambStart.b + ((ambEnd.b - ambStart.b) * Interpolation.Lerp (ambPerc, ambEase));
			RenderSettings.ambientLight = ambient;
			if (ambPerc >= 1) {
				ambPerc = -1;
				if (currentState == MoonState.FlyInBoatIntro) {
					if (myLight)
						myLight.enabled = false;
					HintState (MoonState.Idle, 1.0f);
				}
			}
		}
	}
}
