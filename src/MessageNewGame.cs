/*
 * Constructing it dispatches at once, so RecordKeeper and ScoreKeeper reset their game counts.
 */
using UnityEngine;

[System.Serializable]
public class MessageNewGame : Message {
	public MessageNewGame() : base("game"){
		Send();
	}
	public override void Main (){
	}
}
