/*
 * Spawn message on the "player" channel. The one-argument form sets newLevel to false and the
 * two-argument form takes it as given. Both forms call Send only after setting the fields.
 */
using UnityEngine;

[System.Serializable]
public class MessagePlayerSpawn : Message {
	public PlatformerController player;
	public bool newLevel;
	public MessagePlayerSpawn(PlatformerController player) : base("player"){
		this.player = player;
		newLevel = false;
		Send();
	}
	public MessagePlayerSpawn(PlatformerController player, bool newLevel) : base("player"){
		this.player = player;
		this.newLevel = newLevel;
		Send();
	}
	public override void Main (){
	}
}
