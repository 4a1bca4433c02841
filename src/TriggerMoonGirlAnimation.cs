/*
 * When the Player enters this trigger, plays the named animation on the object tagged Moon, which
 * Start finds.
 */
using UnityEngine;

public class TriggerMoonGirlAnimation : MonoBehaviour {
	
	public string anim = "trans";
	public AnimationManager2D moonAnim;
	
	
	public void Start()
	{
		moonAnim = GameObject.FindWithTag("Moon").GetComponent(typeof(AnimationManager2D)) as AnimationManager2D;
	}
	
	public void OnTriggerEnter( Collider other )
	{
		if(other.gameObject.tag=="Player")
		{
			moonAnim.PlayAnimation(anim,false,0);
		}
	}
		
}
