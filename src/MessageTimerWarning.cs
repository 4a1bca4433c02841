/*
 * Timer warning with no data, sent on the "timer" channel when constructed.
 */
using UnityEngine;

[System.Serializable]
public class MessageTimerWarning : Message {
	public MessageTimerWarning() : base("timer"){
		Send();
	}
	public override void Main (){
	}
}
