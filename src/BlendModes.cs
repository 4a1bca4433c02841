/// <summary>
/// Names layer blending modes, from Normal through the common photo-editing modes to AlphaBlend.
/// </summary>
public enum BlendModes {
	Normal,
	Lighten,
	Darken,
	Multiply,
	MultiplyDouble,
	Average,
	Add,
	AddSmooth,
	Subtract,
	Difference,
	Negation,
	Screen,
	Exclusion,
	Overlay,
	SoftLight,
	HardLight,
	ColorDodge,
	ColorBurn,
	LinearDodge,
	LinearBurn,
	LinearLight,
	VividLight,
	PinLight,
	HardMix,
	Reflect,
	Glow,
	Phoenix,
	AlphaBlend
}
