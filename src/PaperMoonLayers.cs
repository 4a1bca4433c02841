/*
 * Serializable layer enum with explicit values twelve, sixteen and twenty, not zero-based.
 */
using System;

[Serializable]
public enum PaperMoonLayers
{
	BG = 12,
	MG = 16,
	FG = 20
}
