/*
 * Plays a looping music clip with linear fade-ins and fade-outs, and raises its pitch when the
 * level timer drops below a minute. Start creates two audio sources, one for the music and one for
 * the hurry-up jingle, and listens for "music" messages whose handlers reset the fade. Each frame,
 * Update applies the mute setting, advances the fade and checks the time left in PlayerData.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Sounds/Game Music")]
public class GameMusic : MonoBehaviour {
	
	
	public AudioClip musicClip = null;
	public float musicClipVolume = 1.0f;
	
	public AudioClip hurryUpClip = null;
	
	AudioSource musicSource = null;
	
	float fadeTimer = 0;
	float fadeTime = 1.0f;
	bool fadeIn = true;
	float currentMusicVolume = 0.0f;

	public float startFadeIn = 0.5f;
	
	float lastTimeLeft = 0.0f;
	
    AudioSource hurryUpSource = null;
	
	float pitchNormal = 1.0f;
	/// <summary>
	/// While the timer runs, music plays at pitchHurryUp below hurryUpTime seconds left and at
	/// pitchNormal otherwise.
	/// </summary>
	float pitchHurryUp = 1.25f;
	float hurryUpTime = 60.0f;
	
	public void Start () {
		if (PlayerData.recordDemo)
		{
			Debug.Log("recordDemo is on");
			musicClipVolume = 0;
		}
		
		musicSource = gameObject.AddComponent( typeof(AudioSource) ) as AudioSource;
        hurryUpSource = gameObject.AddComponent( typeof(AudioSource) ) as AudioSource;
		
		//Hurry up source
		hurryUpSource.clip = hurryUpClip;
        hurryUpSource.playOnAwake = false;
		
		//musicSource setup
		musicSource.loop = true;

		currentMusicVolume = musicClipVolume;
		
		if (musicClip)
		{
			musicSource.clip = musicClip;
			musicSource.volume = currentMusicVolume;
			
			//Start Fade In?
			if (startFadeIn > 0 )
			{
				fadeIn = true;
				// fadeTime keeps the full length of the fade as the divisor, while fadeTimer
				// counts down.
				fadeTimer = fadeTime = startFadeIn;
				musicSource.volume = 0;
			}
			
			musicSource.Play();
		}

		// Listen for messages
		Messenger.use.Listen( "music", this );
	}

	// Update is called once per frame
	public void Update () {
		
		// While muted, the fade timer does not advance, so a fade pauses until music is unmuted.
		if (Global.instance.muteMusic)
		{
			musicSource.volume = 0.0f;
		}
		else
		{
			
				if (fadeTimer > 0)
				{
					fadeTimer -= Time.deltaTime;
					
					if (fadeTimer < 0)
					{
						fadeTimer = 0;
						if ( fadeIn )
							currentMusicVolume = musicClipVolume;
						else
							currentMusicVolume = 0.0f;
					}
					else
					{
						if ( fadeIn )
							currentMusicVolume = (1.0f - fadeTimer / fadeTime) * musicClipVolume;
						else
							currentMusicVolume = fadeTimer / fadeTime * musicClipVolume;
					}
					
									
				}
		
			if (PlayerData.timerState == TimerState.Running)
			{
				if (PlayerData.timeLeft < hurryUpTime )
				{
					Debug.Log("timer less than hurryUpTime");
					
					// DoHurryUp sets the pitch before its first wait, so this check starts only
					// one coroutine when the time drops below the threshold.
					if (musicSource.pitch != pitchHurryUp)
                    {
                        StartCoroutine_Auto(DoHurryUp ());
                    }
					
				}
				else
				{
					if (musicSource.pitch != pitchNormal)
					{
						musicSource.pitch = pitchNormal;
					}
				}
				
				
			}
			
				
			lastTimeLeft = PlayerData.timeLeft;
			musicSource.volume = currentMusicVolume;
		}
		
		
	}
	
	public IEnumerator DoHurryUp()
	{
		musicSource.Stop();
		musicSource.pitch = pitchHurryUp;
		// lastTimeLeft still holds the previous frame's time here, so going from 60.2 to 59.9
		// plays no jingle; it plays only if the time was already below hurryUpTime on the frame
		// before.
		if ( lastTimeLeft < hurryUpTime ) hurryUpSource.PlayOneShot(hurryUpClip,1.0f);	//don't play sound if first time quickened
		
		yield return new WaitForSeconds(0.9f);
		
		musicSource.Play();
	}

	public void _MusicFadeIn ( MessageMusicFadeIn msg )
	{
		Debug.Log("Fade in message");
		// A fade-in always starts from silence, because fadeTimer equal to fadeTime gives zero
		// volume; a time of zero starts no fade at all.
		fadeTimer = fadeTime = msg.time;
		fadeIn = true;
	}

	public void _MusicFadeOut ( MessageMusicFadeOut msg )
	{
		Debug.Log("Fade out message");
		fadeTimer = fadeTime = msg.time;
		fadeIn = false;
	}
    
}
