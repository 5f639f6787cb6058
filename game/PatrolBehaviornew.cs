using UnityEngine;

/// <summary>
/// PatrolBehavior under the name that the stags' scripts use.
/// </summary>
[System.Serializable]
public class PatrolBehaviornew : PatrolBehavior {
}
