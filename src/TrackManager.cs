/*
 * Cross-fades between several audio sources by changing their volumes. Start puts the default
 * track at full volume and every other track at zero. Play finds a track by its GameObject name or
 * by index, marks it as incoming and any other audible track as outgoing, then either switches at
 * once or lets Update ramp the two volumes linearly over the fade time.
 */
using UnityEngine;

// Builds on GameMusic giving 'post' control over the music.
// Given an array of tracks, we fade into them as needed

public class TrackManager : MonoBehaviour {
	
	public AudioSource[] tracks = new AudioSource[1];
	public int defaultTrack = 0;
	
	float totalFadeTime = 0;
	
	float fadeTime = 0;
	
	/// <summary>
	/// -1 means that no cross-fade pair is set.
	/// </summary>
	int inTrack = -1;
	int outTrack = -1;

	public void Update(){
		if (fadeTime > 0)
		{
			// Example: a 2 second fade with 0.5 seconds left gives t 0.25, so the outgoing track
			// plays at 0.25 and the incoming one at 0.75.
			float t = fadeTime / totalFadeTime;
			float invT = 1 - t;
			
			tracks[ outTrack ].volume = t;
			tracks[ inTrack ].volume = invT;
			
			fadeTime-= Time.deltaTime;
			if (fadeTime <= 0)
			{
				tracks[ outTrack ].volume = 0;
				tracks[ inTrack ].volume = 1;
			}
		}
	}
	
	public void Start(){
		for (int i = 0; i < tracks.Length ;i++)
		{
			if (i == defaultTrack)
				tracks[i].volume = 1;
			else
				tracks[i].volume = 0;
		}
	}
	
	public void Play(string trackName){
		Play(trackName, 0);
	}
	
	public void Play(string trackName, float fade){
		
		int i = 0;
		bool found = false;
		
		// The search stops at the first track whose name matches; an unknown name throws.
		for (i = 0 ; i < tracks.Length && found == false; i++)
		{
			if ( tracks[i].gameObject.name == trackName)
			{
				
				found = true;
				Play( i, fade );
			}
			
		}
		
		if (!found) throw new System.Exception("Error: Track " + trackName + " not found @ " + this.name);

	}
	
	public void Play(int trackNum, float fade){
		
		int i;
		int foundCount = 0;
		
		for (i = 0 ; i < tracks.Length ;i++)
		{
			if ( i == trackNum)
			{
				inTrack = i;
				foundCount++;
			}
			else
			{
				if (tracks[i].volume != 0)
				{
					outTrack = i;
					foundCount++;

				}
				else
				{
					tracks[i].volume = 0;
				}
				
			}
		}
	
	
		if (fade != 0)
		{
		
			// A fade needs the target plus exactly one other audible track; if the target is the
			// only audible track, or two others are audible, this throws.
			if ( foundCount == 2)
			{
				totalFadeTime = fade;
				fadeTime = fade;
				
				
				
			}
			else
			{
				throw new System.Exception("Error: Track " + trackNum + " not found @ " + this.name);	
			}
			
	
		}
		else
		{
			// Zero fade switches at once: the outgoing track goes silent and the target plays.
			if (outTrack != -1) tracks[ outTrack ].volume = 0;
			tracks[ trackNum ].volume = 1;
			totalFadeTime = 0;
			fadeTime = 0;
			inTrack = -1;
			outTrack = -1;
		}
	
	}
}
