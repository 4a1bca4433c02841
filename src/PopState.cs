/*
 * Serializable enum of five pop states, implicitly numbered zero through four.
 */
using System;

[Serializable]
public enum PopState
{
	In,
	Out,
	CycleForward,
	CycleBackward,
	CyclePingPong
}
