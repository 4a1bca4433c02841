// When/how to perform an update
public enum EnumOrbiterUpdate {
	Update = 0,
	LateUpdate,
	FixedUpdate
}
