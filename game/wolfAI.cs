using UnityEngine;

/// <summary>
/// Turns the wolf to the player and plays its attack clip; FireButton.getHitSetting turns it on.
/// </summary>
[System.Serializable]
public class wolfAI : MonoBehaviour {
	public AnimationClip attackAnim;

	public virtual void Update ()
	{
		Transform player = GameObject.FindGameObjectWithTag("Player").transform;
		Vector3 target = player.position;
		target.y = transform.position.y;
		transform.LookAt(target);
		animation.CrossFade(attackAnim.name, 0.2f, PlayMode.StopAll);
	}
}
