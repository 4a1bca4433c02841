/*
 * Music message asking for a fade-in over time seconds, sent on the "music" channel when
 * constructed.
 */
using UnityEngine;

[System.Serializable]
public class MessageMusicFadeIn : Message {
	public float time;
	public MessageMusicFadeIn(float time) : base("music"){ this.time = time; Send(); }
	public override void Main (){
	}
}
