/// <summary>
/// The states of moveawaySeagull: flying calm, or fleeing scared.
/// </summary>
public enum AIStatusSeagull {
	idle,
	Scared
}
