/*
 * Serializable enum of seven moon states, numbered zero through six in order.
 */
using System;

[Serializable]
public enum MoonState
{
	Idle,
	Clap,
	Giggle,
	Laugh,
	Fly,
	FlyOffTop,
	FlyInBoatIntro
}
