/*
 * Plays the default animation and jumps the given clip to a random normalized point, so instances
 * start out of step.
 */
using UnityEngine;

[System.Serializable]
public class RandomAnimationFrame : MonoBehaviour 
{
	public AnimationClip clip = null;
	public void Start () 
	{
		animation.Play();
		animation[clip.name].normalizedTime = Random.Range(0.0f,1.0f);
	}
}
