/// <summary>
/// The states of moveaway: walking calm, or running scared.
/// </summary>
public enum AIStatus {
	idle,
	Scared
}
