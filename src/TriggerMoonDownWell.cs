/*
 * Keeps the moonDown animation's object hidden until the Player first enters this trigger, then
 * shows it and plays its animation at half speed, only once.
 */
using UnityEngine;

public class TriggerMoonDownWell : MonoBehaviour {
	
	public Animation moonDown;
	bool triggered = false;
	
	public void Start(){
		moonDown.gameObject.SetActiveRecursively(false);
		
	}
	
		
	public void OnTriggerEnter ( Collider other ){
		
			
		if (triggered == false)
		{
			if(other.gameObject.tag == "Player")
			{
				moonDown.gameObject.SetActiveRecursively(true);
				moonDown.Play();
				foreach (AnimationState state in moonDown)
				{
					state.speed = 0.5f;
				}
				
				triggered = true;
				
			}
		}
			
		 }
}
