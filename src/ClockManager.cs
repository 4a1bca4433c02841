/*
 * Spins three clock hands each physics step until Activate stops them. It then tweens them to
 * fixed angles, waits twelve seconds, tells the linked Switch to deactivate and resumes spinning.
 */
using UnityEngine;
using System.Collections;

// Spins the clock hands; when activated, stops them for a while and then resets the switch
[System.Serializable]
public class ClockManager : MonoBehaviour {

	public Switch theSwitch;
	private bool spinning;
	private Tweener hourHand;
	private Tweener secondHand;
	private Tweener minuteHand;
	
	public ClockManager () {
		spinning = true;
	}
	
	public void Start () {
		GameObject obj=null;
		
		obj = GameObject.Find("ClockParts/ClockHourHand");
		hourHand = (Tweener)obj.GetComponent(typeof(Tweener));
		
		obj = GameObject.Find("ClockParts/ClockSecondHand");
		secondHand = (Tweener)obj.GetComponent(typeof(Tweener));
		
		obj = GameObject.Find("ClockParts/ClockMinuteHand");
		minuteHand = (Tweener)obj.GetComponent(typeof(Tweener));
	}
	
	public void Update () {
	}
	
	public void FixedUpdate() {
		if(spinning)
		{
			// Degrees per physics step in a 1:3:6 ratio; negative z turns the hands clockwise.
			hourHand.transform.Rotate( new Vector3(0,0,-1) );		
			minuteHand.transform.Rotate( new Vector3(0,0,-3) );		
			secondHand.transform.Rotate( new Vector3(0,0,-6) );		
		}

	}

	public IEnumerator Activate () {
		// The spinning guard makes repeat activations during the twelve second pause do nothing.
		if(spinning)
		{
			spinning = false;
			hourHand.RotateTo(Quaternion.Euler(0,0,180), 2, Ease.OutBounce);
			secondHand.RotateTo(Quaternion.Euler(0,0,270), 2, Ease.OutBounce);
			minuteHand.RotateTo(Quaternion.Euler(0,0,272), 2, Ease.OutBounce);
			
			yield return new WaitForSeconds(12);
			
			// The switch is optional; without one the hands simply start spinning again.
			if(theSwitch)
				theSwitch.StartCoroutine(theSwitch.Deactivate());

			spinning = true;
		}
	}

	public void Main () {
}
}
