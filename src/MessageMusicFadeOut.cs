/*
 * Music fade-out over time seconds, sent when constructed, as in new MessageMusicFadeOut(2.0f)
 * with the result discarded.
 */
using UnityEngine;

[System.Serializable]
public class MessageMusicFadeOut : Message {
	public float time;
	public MessageMusicFadeOut(float time) : base("music"){ this.time = time; Send(); }
	public override void Main (){
	}
}
