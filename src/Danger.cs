/// <summary>
/// Kinds of hazard or contact, from None through enemies, falls and Pushable.
/// </summary>
public enum Danger  {
	None,
	DangerousEnemy,
	EnvironmentalDanger,
	HitIn,
	HitOut,
	FallOut,
	Player,
	Any,
	Pushable
}
