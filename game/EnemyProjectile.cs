/*
 * Flies an enemy arrow and resolves its hits on stags. Update moves it straight along its negative
 * local right axis at a fixed speed, and its collider is switched on 0.5 s after Start. When it
 * strikes a stag, matched by object name, the arrow turns off its collider, hides itself and plays
 * a hit sound while health remains. Unless FireButton.enableHorse is set, it also spawns blood,
 * plays the stag's death clip, raises the shared playerHit flag for 0.9 s and increments the
 * shared stagsHit counter. The arrow then destroys itself after a short delay.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyProjectile : MonoBehaviour
{
	private Vector3 velocity;

	private bool disabled;

	private bool setSpeed;

	private float life;

	/// <summary>
	/// Static flags shared by all projectiles: playerHit is raised for 0.9 s on each counted hit,
	/// and stagsHit totals hits across every arrow.
	/// </summary>
	[NonSerialized]
	public static bool playerHit;

	[NonSerialized]
	public static int stagsHit;

	private float shootTime;

	private bool goBackToQuiver;

	private Vector3 quiverLocalPosition;

	private Vector3 quiverLocalRotation;

	private Transform quiver;

	private bool forOnce1;

	private bool forOnce2;

	private float directionSetting;

	public GameObject arrowPrefab;

	public bool arrowIns;

	public GameObject archerRagdoll;

	public GameObject bloodPrefab;

	public AudioClip arrowHitPlayer;

	public AudioClip playerDeath;

	public GameObject archer;

	public EnemyProjectile()
	{
		this.disabled = true;
		this.life = 5f;
		this.arrowIns = true;
	}

	public virtual void Start()
	{
		// colliderOn switches the collider on 0.5 s after start.
		Invoke("colliderOn", 0.5f);
		gameObject.renderer.enabled = true;
		rigidbody.isKinematic = false;
		// Stores the pose relative to the parent at spawn time, and the parent itself as quiver.
		this.quiverLocalPosition = transform.localPosition;
		this.quiverLocalRotation = transform.localRotation.eulerAngles;
		this.quiver = transform.parent;
		this.forOnce1 = true;
		this.forOnce2 = true;
		// Every new arrow clears the shared playerHit flag.
		playerHit = false;
	}

	public virtual void Update()
	{
		// Any MusicOn value other than True or False leaves the AudioSource as it is.
		if (PlayerPrefs.GetString("MusicOn") == "True")
		{
			audio.enabled = true;
		}
		if (PlayerPrefs.GetString("MusicOn") == "False")
		{
			audio.enabled = false;
		}
		// Position is set directly at 27 units per second; for example, a 0.02 s frame moves the
		// arrow 0.54 units.
		this.velocity = (transform.right * -27);
		transform.position = transform.position + this.velocity * Time.deltaTime;
	}

	public virtual void OnCollisionEnter(Collision other)
	{
		MonoBehaviour.print(other.gameObject.name);
		// Spawned clones 0 to 4 are matched here, and the scene object StagPrefab6 is matched
		// below.
		if (other.gameObject.name == "StagPrefab0(Clone)" || other.gameObject.name == "StagPrefab1(Clone)" || other.gameObject.name == "StagPrefab2(Clone)" || other.gameObject.name == "StagPrefab3(Clone)" || other.gameObject.name == "StagPrefab4(Clone)")
		{
			if (other.gameObject.name == "StagPrefab4(Clone)")
			{
				MenuArcherEnemyAI.lockVar = true;
			}
			// Turning the collider off at once stops further contacts before the delayed Destroy
			// from counting the same hit again.
			this.gameObject.collider.enabled = false;
			if (!(GameController.MAX_HEALTH <= 0))
			{
				audio.PlayOneShot(this.arrowHitPlayer, 0.5f);
			}
			this.gameObject.renderer.enabled = false;
			// While FireButton.enableHorse is set, the arrow only hides and plays sound; the stag
			// is neither harmed nor counted.
			if (!FireButton.enableHorse)
			{
				UnityEngine.Object.Instantiate(this.bloodPrefab, other.gameObject.transform.position + new Vector3(0, 1, 0), other.gameObject.transform.rotation);
				if (other.gameObject.name == "StagPrefab2(Clone)")
				{
					((PatrolBehaviornewlivemenu)GameObject.Find("StagPrefab2(Clone)").GetComponent(typeof(PatrolBehaviornewlivemenu))).enabled = false;
				}
				if (other.gameObject.name == "StagPrefab3(Clone)")
				{
					((PatrolBehaviornewlivemenu)GameObject.Find("StagPrefab3(Clone)").GetComponent(typeof(PatrolBehaviornewlivemenu))).enabled = false;
				}
				playerHit = true;
				// Invoke runs on this arrow, so the reset at 0.9 s has to come before the Destroy
				// at 1 s, which would drop a pending Invoke.
				Invoke("playerHitFalse", 0.9f);
				other.gameObject.animation.Play("death");
				other.gameObject.animation.Stop("idle1");
				other.gameObject.animation.Stop("walk");
				stagsHit++;
				// The 4 s delay leaves time for the death clip to play.
				UnityEngine.Object.Destroy(other.gameObject, 4f);
			}
			UnityEngine.Object.Destroy(this.gameObject, 1f);
		}
		// StagPrefab6 is handled the same way, except that the stag is not destroyed and the arrow
		// stays for 2 s.
		if (other.gameObject.name == "StagPrefab6")
		{
			this.gameObject.collider.enabled = false;
			if (!(GameController.MAX_HEALTH <= 0))
			{
				audio.PlayOneShot(this.arrowHitPlayer, 0.5f);
			}
			this.gameObject.renderer.enabled = false;
			if (!FireButton.enableHorse)
			{
				UnityEngine.Object.Instantiate(this.bloodPrefab, other.gameObject.transform.position + new Vector3(0, 1, 0), other.gameObject.transform.rotation);
				playerHit = true;
				Invoke("playerHitFalse", 0.9f);
				other.gameObject.animation.Stop("idle1");
				other.gameObject.animation.Play("death");
				stagsHit++;
			}
			UnityEngine.Object.Destroy(this.gameObject, 2f);
		}
	}

	public virtual void playerHitFalse()
	{
		playerHit = false;
	}

	public virtual void colliderOn()
	{
		gameObject.collider.enabled = true;
	}
}
