/*
 * Serializable enum of six anchors: top positions zero to two, bottom three to five.
 */
using System;

[Serializable]
public enum TextTickerAnchor
{
	TopLeft,
	TopCenter,
	TopRight,
	BottomLeft,
	BottomCenter,
	BottomRight
}
