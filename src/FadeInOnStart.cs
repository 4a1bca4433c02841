/*
 * On Awake, gets the required AmbientLightLerp on this object and fades ambient light from black
 * to white over fadeTime using the chosen ease.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent( typeof( AmbientLightLerp ) )]

public class FadeInOnStart : MonoBehaviour
{
	[HideInInspector]
	public AmbientLightLerp ambientLightLerp;
	
	public float fadeTime = 0.5f;
	public Ease ease = Ease.None;
	public void Awake ()
	{
		ambientLightLerp = (AmbientLightLerp)GetComponent( typeof(AmbientLightLerp) );
		ambientLightLerp.Lerp( new Color( 0, 0, 0 ), new Color( 1, 1, 1 ), fadeTime, ease );
	}
}
