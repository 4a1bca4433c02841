/// <summary>
/// Easing curve names: None plus In, Out and InOut forms of quad, sine, bounce, circ, expo, cubic,
/// back and elastic.
/// </summary>
public enum Ease {
	None,
	InQuad,
	OutQuad,
	InOutQuad,
	InSin,
	OutSin,
	InOutSin,
	InBounce,
	OutBounce,
	InOutBounce,
	InCirc,
	OutCirc,
	InOutCirc,
	InExpo,
	OutExpo,
	InOutExpo,
	InCubic,
	OutCubic,
	InOutCubic,
	InBack,
	OutBack,
	InOutBack,
	InElastic,
	OutElastic,
	InOutElastic	
}
