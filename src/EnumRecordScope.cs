/// <summary>
/// Scope a record belongs to: one level, the game, or global.
/// </summary>
public enum EnumRecordScope {
	Level,
	Game,
	Global
}
