// For interactive objects
public enum ActivationMode  {
	Activate,
	Deactivate,
	Toggle,
	OnWhileInTrigger,
	Custom
}
