/*
 * MonoBehaviour whose only method, Update, is empty, so it does nothing each frame.
 */
using UnityEngine;

public class CountUpFruitScore : MonoBehaviour {
	
	
	public void Update ()
	{
		
	}
}
