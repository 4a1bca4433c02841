/// <summary>
/// Single axes, pairs of axes, or all three.
/// </summary>
public enum Axis  {
	X,
	Y,
	Z,
	
	XY,
	YZ,
	XZ,
	
	XYZ
}
