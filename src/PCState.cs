/*
 * Serializable two-value state enum; Normal is zero and thus the default.
 */
using System;

[Serializable]
public enum PCState
{
	Normal,
	Waiting
}
