/*
 * Player-hit message on the "player" channel carrying the controller; constructing it sends it.
 */
using UnityEngine;

[System.Serializable]
public class MessagePlayerHit : Message {
	public PlatformerController player;
	public MessagePlayerHit(PlatformerController player) : base("player"){ this.player = player; Send(); }
	public override void Main (){
	}
}
