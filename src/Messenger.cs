/*
 * Routes messages by reflection: the handler must be a public method with one parameter of exactly
 * the message's type, so a handler for a base type is not found.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Hands each message to the listeners of its channel: MessagePlayerSpawn calls _PlayerSpawn(msg) on
/// each of them. Listeners that were destroyed are dropped.
/// </summary>
public class Messenger {
	public static Messenger instance = new Messenger();
	public static Messenger use { get { return instance; } }

	private Dictionary<string, List<object>> channels = new Dictionary<string, List<object>>();

	public void Listen(string channel, object listener){
		if (!channels.ContainsKey(channel)) channels[channel] = new List<object>();
		// Duplicates are ignored, so a listener gets each message only once per channel.
		if (!channels[channel].Contains(listener)) channels[channel].Add(listener);
	}

	public void Dispatch(Message msg){
		List<object> listeners;
		// A message on a channel that has no listeners is dropped.
		if (!channels.TryGetValue(msg.channel, out listeners)) return;
		string handler = "_" + msg.GetType().Name.Substring("Message".Length);
		// Destroyed engine objects compare false; plain objects are always kept.
		listeners.RemoveAll(l => l is Object && !(Object)l);
		// Iterating over a snapshot lets handlers add listeners during dispatch.
		foreach (object listener in listeners.ToArray()){
			MethodInfo method = listener.GetType().GetMethod(handler, new System.Type[]{ msg.GetType() });
			if (method != null){
				// Rethrowing the inner exception keeps the handler's own error and stack in place
				// of TargetInvocationException.
				try { method.Invoke(listener, new object[]{ msg }); }
				catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			}
		}
	}
}
