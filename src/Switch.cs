/*
 * Drives a lever that sits at z 290 degrees when on and 70 when off. Start sets the angle
 * instantly from on and configures the required Tweener. Activate and Deactivate are coroutines
 * that tween to the other angle over time and update on only after waiting.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
[RequireComponent (typeof(Tweener))]
public class Switch : MonoBehaviour 
{	
	private Tweener tweener;
	
	public Ease ease = Ease.InOutSin;
	public float time = 1.0f;
	
	public bool isLocal = true;
	
	
	public bool on = false;
	
	public void Start()
	{
		if ( on )
		{
			// Replaces only the z Euler angle of the world rotation, keeping x and y.
			Quaternion rot = transform.rotation;
			Vector3 eu = rot.eulerAngles;
			eu.z = 290;
			rot.eulerAngles = eu;
			transform.rotation = rot;
		}
		else
		{
			Quaternion rot = transform.rotation;
			Vector3 eu = rot.eulerAngles;
			eu.z = 70;
			rot.eulerAngles = eu;
			transform.rotation = rot;
		}
		
		tweener = (Tweener)GetComponent( typeof(Tweener) );
		tweener.isLocal = isLocal;
	}
	
	public IEnumerator Activate()
	{
		if ( !on )
		{
			tweener.RotateTo( Quaternion.Euler( 0 , 0 , 290 ), time, ease );
			yield return new WaitForSeconds( time );
		}
		// on changes only after the wait, so a Deactivate started mid-tween still sees on false
		// and does nothing.
		on = true;
	}
	
	public IEnumerator Deactivate()
	{
		if ( on )
		{
			tweener.RotateTo( Quaternion.Euler( 0 , 0 , 70 ), time, ease );
			yield return new WaitForSeconds( time );	
		}
		on = false;
	}
}
