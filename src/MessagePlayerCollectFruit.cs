/*
 * Reports a collected fruit on the "player" channel; the constructor stores the Collectible and
 * then sends.
 */
using UnityEngine;

[System.Serializable]
public class MessagePlayerCollectFruit : Message {
	public Collectible fruit;
	public MessagePlayerCollectFruit(Collectible fruit) : base("player"){ this.fruit = fruit; Send(); }
	public override void Main (){
	}
}
