/*
 * Countdown message on the "timer" channel carrying secs, sent when constructed.
 */
using UnityEngine;

[System.Serializable]
public class MessageTimerCountdown : Message {
	public float secs;
	public MessageTimerCountdown(float secs) : base("timer"){ this.secs = secs; Send(); }
	public override void Main (){
	}
}
