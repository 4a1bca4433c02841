/// <summary>
/// Kinds of collectible item: fruit, or a time bonus.
/// </summary>
public enum CollectType {
	Fruit,
	TimeBonus
}
