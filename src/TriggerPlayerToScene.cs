/*
 * Leaves the scene when the Player walks in. It can freeze the timer and the player's controls,
 * fades the ambient light to black and can fade the music out over fadeTime. After that wait, it
 * streams sceneName or moves the player to a map location.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AmbientLightLerp))]
public class TriggerPlayerToScene : MonoBehaviour {
	
	public MapLocation mapLocation;
	public string sceneName;
	public bool stopTimer = false;
	public float fadeTime = 0.5f;
	public Ease fadeEase = Ease.InSin;
	public bool disablePlayerInput = false;
	public bool fadeOutMusic = true;
	
	AmbientLightLerp ambientLightLerp;
	PlatformerController thePlayer;
	
	public void Awake(){
		ambientLightLerp = GetComponent(typeof(AmbientLightLerp)) as AmbientLightLerp;
		thePlayer =  GameObject.FindWithTag("Player").GetComponent(typeof(PlatformerController)) as PlatformerController;
	}
	
		
		public IEnumerator OnTriggerEnter ( Collider other ){
			if(other.gameObject.tag=="Player")
			{
				if (stopTimer)
				{
					// Truncation drops the fractional seconds, so 12.7 becomes 12.
					PlayerData.timeLeft = (int) PlayerData.timeLeft;
					PlayerData.timerState = TimerState.Stopped;
					
					PlayerData.cleared = true;  // In case player collides before StopTimer's Update is called
				}
				
				if (disablePlayerInput)
				{
					thePlayer.canControl = false;
				}
				
				ambientLightLerp.Lerp( RenderSettings.ambientLight, new Color(0,0,0), fadeTime, fadeEase);

				if ( fadeOutMusic ) new MessageMusicFadeOut( fadeTime ) ;
				
				yield return new WaitForSeconds( fadeTime );
				
				
				// MapLocation.None means loading by scene name; any other location goes through
				// PlayerData instead.
				if ( mapLocation == MapLocation.None )
				{
					Global.use.StartCoroutine_Auto(Global.use.StreamLevel(sceneName));
				}
				
				else 
				{
					PlayerData.TransitionMapLocation( mapLocation ) ;
				}
				
			}
		 }
		
}
