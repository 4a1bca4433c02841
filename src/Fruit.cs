/// <summary>
/// Fruit kinds Apple, Banana and Cherry, with None for no fruit.
/// </summary>
public enum Fruit {
	Apple,
	Banana,
	Cherry,
	None
}
