/*
 * Serializable timer state enum; Running is zero and therefore the default.
 */
using System;

[Serializable]
public enum TimerState
{
	Running,
	Stopped
}
