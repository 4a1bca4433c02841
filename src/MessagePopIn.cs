/*
 * Pop-in message on the "pop" channel carrying the popping transform, sent when constructed.
 */
using UnityEngine;

[System.Serializable]
public class MessagePopIn : Message {
	public Transform popper;
	public MessagePopIn(Transform p) : base("pop"){ popper = p; Send(); }
	public override void Main (){
	}
}
