/*
 * Landing message on the "player" channel carrying the controller; constructing it sends it.
 */
using UnityEngine;

[System.Serializable]
public class MessagePlayerLand : Message {
	public PlatformerController player;
	public MessagePlayerLand(PlatformerController player) : base("player"){ this.player = player; Send(); }
	public override void Main (){
	}
}
