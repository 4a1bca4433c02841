/// <summary>
/// Build targets with explicit values; SceneLogos checks for Evvivan.
/// </summary>
public enum EnumBuildTarget {
	Evvivan = 0,
	Shockwave = 1,
}
