using UnityEngine;

[System.Serializable]
public class MessageNewGame : Message {
	public MessageNewGame() : base("game"){
	}
	public override void Main (){
	}
}
