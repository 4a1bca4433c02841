/*
 * Toggles this object's renderer on and off every time seconds, making it blink.
 */
using UnityEngine;

// Enables / Disables a renderer directly
[System.Serializable]
public class BlinkRenderer : MonoBehaviour {
	
	public float time = 0.5f;
	private float counter = 0;
	
	public void Update () {
		counter+=Time.deltaTime;
		
		if(counter>time)
		{
			// Subtracting instead of zeroing keeps the leftover time, so the blink rate does not
			// drift.
			counter-=time;
			renderer.enabled = !renderer.enabled;
		}

	}
	
	public void Main () {
}
}
