/// <summary>
/// Lifeboat states: Racing, Hit and Landing.
/// </summary>
public enum LifeboatState { Racing, Hit, Landing }
