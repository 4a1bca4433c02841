using UnityEngine;

/// <summary>
/// Base of every game message. Each message's constructor ends with Send, so building one dispatches
/// it at once to the listeners of its channel.
/// </summary>
[System.Serializable]
public class Message {
	public string channel;
	public Message(string channel){
		this.channel = channel;
	}
	public void Send(){
		Messenger.use.Dispatch(this);
	}
	public virtual void Main (){
	}
}
