using System;
using UnityEngine;

/// <summary>
/// Jump settings and state of a PlatformerController.
/// </summary>
[Serializable]
public class PlatformerControllerJumping
{
	public bool enabled = true;
	public float height = 1.0f;
	/// <summary>
	/// How much higher the player rises while Jump stays held.
	/// </summary>
	public float extraHeight = 1.6f;
	public float repeatTime = 0.05f;
	public float timeout = 0.15f;

	[NonSerialized] public bool jumping = false;
	[NonSerialized] public bool reachedApex = false;
	[NonSerialized] public float lastButtonTime = -10.0f;
	[NonSerialized] public float lastTime = -1.0f;
	[NonSerialized] public float lastStartHeight = 0.0f;
}
