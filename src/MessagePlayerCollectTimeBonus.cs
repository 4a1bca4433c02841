/*
 * Reports a time bonus pickup, with its seconds and its Collectible, on the "player" channel.
 */
using UnityEngine;

[System.Serializable]
public class MessagePlayerCollectTimeBonus : Message {
	public float time;
	public Collectible bonus;
	/// <summary>
	/// Both fields are set before Send is called.
	/// </summary>
	public MessagePlayerCollectTimeBonus(float time, Collectible bonus) : base("player"){
		this.bonus = bonus;
		this.time = time;
		Send();
	}
	public override void Main (){
	}
}
