/*
 * Serializable enum of seven map locations; None is zero, the default value.
 */
using System;

[Serializable]
public enum MapLocation
{
	None,
	Beach1,
	Cave1,
	Cave2,
	Boat1,
	ClockTower1,
	GameOver
}
