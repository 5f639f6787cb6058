using UnityEngine;

/// <summary>
/// The main menu's enemy archer: it attacks every frame until EnemyProjectile sets lockVar, when
/// the menu's last stag is hit; then it idles.
/// </summary>
[System.Serializable]
public class MenuArcherEnemyAI : ArcherEnemyAI {
	[System.NonSerialized]
	public static bool lockVar;

	public override void Start ()
	{
		// Static flags outlive scene loads, so the menu starts unlocked each time.
		lockVar = false;
		base.Start();
	}

	public override void Update ()
	{
		if (!lockVar)
			Attack();
		else
			model.animation.CrossFade(idleAnim.name, 0.2f, PlayMode.StopAll);
	}
}
