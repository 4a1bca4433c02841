/// <summary>
/// The In, Wait and Out phases of the attract screen flow.
/// </summary>
public enum FlowAttractScreenState { In, Wait, Out };
