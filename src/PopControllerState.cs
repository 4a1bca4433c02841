/*
 * Serializable two-state enum; None is zero, so unset fields hold it.
 */
using System;

[Serializable]
public enum PopControllerState
{
	None,
	FlyingOut
}
