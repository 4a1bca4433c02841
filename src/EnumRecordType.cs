/// <summary>
/// Kind of value a record holds: int, float, time or distance.
/// </summary>
public enum EnumRecordType {
	Int,
	Float,
	Time,
	Distance
}
