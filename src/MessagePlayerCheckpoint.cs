/*
 * Checkpoint message on the "player" channel carrying the controller; it is sent as soon as it is
 * built.
 */
using UnityEngine;

[System.Serializable]
public class MessagePlayerCheckpoint : Message {
	public PlatformerController player;
	public MessagePlayerCheckpoint(PlatformerController player) : base("player"){ this.player = player; Send(); }
	public override void Main (){
	}
}
