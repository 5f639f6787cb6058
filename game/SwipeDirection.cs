/// <summary>
/// The direction of the last swipe on the main menu.
/// </summary>
public enum SwipeDirection {
	None
}
