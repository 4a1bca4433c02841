/*
 * Serializable three-layer enum numbered zero to two, unlike PaperMoonLayers' explicit values.
 */
using System;

[Serializable]
public enum PopLayer
{
	BG,
	MG,
	FG
}
