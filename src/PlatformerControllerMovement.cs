/*
 * Holds a PlatformerController's movement settings, which the serializer fills and copies, and its
 * per-frame state; NonSerialized keeps that state out of copying, so an instantiated clone starts
 * from these initial values.
 */
using System;
using UnityEngine;

/// <summary>
/// Movement settings and state of a PlatformerController.
/// </summary>
[Serializable]
public class PlatformerControllerMovement
{
	public float walkSpeed = 3.0f;
	public float runSpeed = 7.0f;
	public bool enableRunning = true;
	public float inAirControlAcceleration = 1.0f;
	public float gravity = 20.0f;
	public float maxFallSpeed = 20.0f;
	public float speedSmoothing = 10.0f;

	[NonSerialized] public Vector3 direction = Vector3.zero;
	[NonSerialized] public float verticalSpeed = 0.0f;
	[NonSerialized] public float speed = 0.0f;
	[NonSerialized] public bool isMoving = false;
	[NonSerialized] public CollisionFlags collisionFlags;
	[NonSerialized] public Vector3 velocity;
	[NonSerialized] public Vector3 inAirVelocity = Vector3.zero;
	[NonSerialized] public float hangTime = 0.0f;
}
