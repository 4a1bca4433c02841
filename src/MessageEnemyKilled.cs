/*
 * Enemy message on the "enemy" channel carrying the killed Killable; the constructor sends it, so
 * creating it is the whole call.
 */
using UnityEngine;

[System.Serializable]
public class MessageEnemyKilled : Message {
	public Killable killableObject;
	public MessageEnemyKilled(Killable killableObject) : base("enemy"){ this.killableObject = killableObject; Send(); }
	public override void Main (){
	}
}
