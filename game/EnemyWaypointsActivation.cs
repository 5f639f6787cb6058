/*
 * Runs a sequence of six enemy groups. Nine and a half seconds after start the current group, the
 * first one, is shown. Each frame the current group is checked, and once it is cleared it is
 * destroyed and the next one is activated. After the sixth group, control passes once to a
 * dismount: player control is disabled, the player is reparented to the camera pivot and plays its
 * get-off clip, and then the horse walks on, the saddle is hidden, nextScript is enabled and this
 * script disables itself.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyWaypointsActivation : MonoBehaviour
{
	public GameObject[] EnemyCollection;

	public int EnemyCollectionActive;

	public PlayerRelativeControl playerRelativeControlScript;

	public Transform player;

	public GameObject horse;

	public Transform cameraPivotParent;

	public EnemyWaypointsActivation thisScript;

	public PatrolBehaviorNext nextScript;

	public AudioClip playerJump;

	public virtual void Start()
	{
		Invoke("StartEnemies", 9.5f);
	}

	public virtual void Update()
	{
		if (EnemyCollectionActive < 6)
		{
			// A group counts as cleared when no CapsuleCollider is left among its children; the
			// activeSelf check stops a group that has not been shown yet from being treated as
			// cleared.
			if (EnemyCollection[EnemyCollectionActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && EnemyCollection[EnemyCollectionActive].activeSelf)
			{
				UnityEngine.Object.Destroy(this.EnemyCollection[EnemyCollectionActive]);
				// After the sixth group there is no next one to show.
				this.EnemyCollectionActive++;
				if (EnemyCollectionActive < 6)
					this.EnemyCollection[EnemyCollectionActive].SetActive(true);
				MonoBehaviour.print(EnemyCollectionActive);
			}
		}
		else if (EnemyCollectionActive == 6)
		{
			// This branch runs once after the waves are cleared: the count moves past 6.
			this.EnemyCollectionActive++;
			MonoBehaviour.print("waypoint enemies dead");
			playerRelativeControlScript.enabled = false;
			player.parent = cameraPivotParent;
			player.animation["archerHorseGetOff"].wrapMode = WrapMode.Once;
			player.animation.CrossFade("archerHorseGetOff", 0.5f, PlayMode.StopAll);
			Invoke("JumpAudio", 0.5f);
			// JumpAudio plays at 0.5 s and DisableScript runs at 1 s, timed against the dismount
			// clip.
			Invoke("DisableScript", 1);
		}
	}

	public virtual void StartEnemies()
	{
		EnemyCollection[this.EnemyCollectionActive].SetActive(true);
	}

	public virtual void JumpAudio()
	{
		audio.PlayOneShot(this.playerJump, 2f);
	}

	public virtual void DisableScript()
	{
		horse.animation.CrossFade("horseWalk", 0.5f, PlayMode.StopAll);
		GameObject.Find("horseSaddle/horseSaddle").SetActive(false);
		nextScript.enabled = true;
		thisScript.enabled = false;
	}
}
