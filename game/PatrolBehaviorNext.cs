using UnityEngine;

/// <summary>
/// PatrolBehavior under the name of the patrol that EnemyWaypointsActivation starts after the last enemy group.
/// </summary>
[System.Serializable]
public class PatrolBehaviorNext : PatrolBehavior {
}
