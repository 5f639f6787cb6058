using UnityEngine;

/// <summary>
/// PatrolBehavior under the name that the main menu's stags' scripts use.
/// </summary>
[System.Serializable]
public class PatrolBehaviornewlivemenu : PatrolBehavior {
}
