/*
 * Serializable enum of five score display formats; Default is zero, the unset value.
 */
using System;

[Serializable]
public enum ScoreDisplayFormat
{
	Default,
	Commas,
	Money,
	Time,
	Percent
}
