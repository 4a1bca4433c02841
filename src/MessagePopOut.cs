/*
 * Pop-out message on the "pop" channel carrying the popping transform, sent when constructed.
 */
using UnityEngine;

[System.Serializable]
public class MessagePopOut : Message {
	public Transform popper;
	public MessagePopOut(Transform p) : base("pop"){ popper = p; Send(); }
	public override void Main (){
	}
}
