/*
 * Animates Camera.main's field of view from its value at the Lerp call to fovTarget over
 * timePeriod seconds, shaped by an Ease; a fovTimer of -1 means idle.
 */
using UnityEngine;

[System.Serializable]
public class LerpFOV : MonoBehaviour {

	
	public float fovTarget = 60.0f;
	private float fovStart;
	private float fovTimer = -1.0f;
	private float fovTime;
	private Ease fovEase = Ease.None;
	
	public void Lerp(float fovTo, float timePeriod, Ease ease){
		fovStart = Camera.main.fieldOfView;
		fovTarget = fovTo;
		fovTime = timePeriod;
		fovEase = ease;
		fovTimer = 0;
	}
	
	public void Update () {
		
	    if (fovTimer >= 0) {
	    	//limit the amount of value change
	        fovTimer += Time.deltaTime / fovTime;
	
	        if (fovTimer >= 1)
	            fovTimer = 1;
	
	        Camera.main.fieldOfView = (fovTarget - fovStart) * Interpolation.Lerp(fovTimer, fovEase) + fovStart;
	
	        if (fovTimer >= 1) {
	            fovTimer = -1;
	        }
	    }
	}
}
