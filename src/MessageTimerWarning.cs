using UnityEngine;

[System.Serializable]
public class MessageTimerWarning : Message {
	public MessageTimerWarning() : base("timer"){
	}
	public override void Main (){
	}
}
