/*
 * Drives a bow-wielding enemy through Unity's legacy Animation component and its AudioSource.
 * Start sets wrap modes and layers, records each arrow's local pose in the quiver and, when
 * mycamera is set, schedules a cut to that camera at 3 s and back to the main camera at 11 s.
 * Attack decides everything from the attack clip's normalizedTime, so it relies on being called
 * repeatedly: it loops attackAnim1, spawns arrowEnemyPrefab once per cycle late in the clip and
 * turns toward player. The fireBow flag ties Attack to fireBowTrue so that a new shot is armed
 * again only 1.5 s after the last one. Update switches to the idle clip once
 * GameController.MAX_HEALTH is no longer positive.
 */
using System;
using UnityEngine;

[Serializable]
public class ArcherEnemyAI : MonoBehaviour
{
	public float attackDist;

	public Transform player;

	public Transform pplayer;

	public float dist;

	public float scaredDistance;

	public AnimationClip moveAnim;

	public AnimationClip attackAnim1;

	public AnimationClip attackAnim2;

	public AnimationClip attackAnim3;

	public AnimationClip idleAnim;

	public AudioClip zombieFootStep;

	public AudioClip zombieAttack1;

	public AudioClip zombieAttack2;

	public AudioClip playerHit1;

	public AudioClip playerHit2;

	public Transform model;

	private Transform _me;

	public Transform enemyForDist;

	public Transform playerForDist;

	private float tempspeed;

	public int enemyActivationDistance;

	public float localSpeed;

	private bool isZombieHit;

	private bool isZombieRun;

	/// <summary>
	/// Static, so one value is shared by every ArcherEnemyAI instance.
	/// </summary>
	[NonSerialized]
	public static bool isZombieHitPlayer;

	public bool isDrawBloodTexture;

	public Texture bloodTexture;

	private float time;

	private float alpha;

	private bool isShooting;

	private int currentArrow;

	private Vector3[] arrowsQuiverPosition;

	private Vector3[] arrowsQuiverRotation;

	public Transform[] arrows;

	public Transform quiver;

	private bool arrowGrabbed;

	public Vector3 tempArrowPos;

	public Vector3 tempArrowRot;

	public Transform rightHand;

	public stickTo stickToScript;

	public GameObject findStickToScript;

	public GameObject arrowEnemy;

	public GameObject arrowEnemyPrefab;

	public GameObject arrowEnemyhand;

	public GameObject mycamera;

	public GameObject fireButton;

	public GameObject mainCamera;

	public bool fireBow;

	private float damage;

	/// <summary>
	/// Starting values for a new component; values saved on the object in the Inspector replace
	/// them when it loads.
	/// </summary>
	public ArcherEnemyAI()
	{
		this.attackDist = 5;
		this.scaredDistance = 4f;
		this.enemyActivationDistance = 30;
		this.localSpeed = 5f;
		this.isShooting = true;
		this.damage = 0.5f;
	}

	public virtual void Start()
	{
		if (mycamera)
		{
			Invoke("EnemyCamera", 3f);
			Invoke("CameraChange", 11);
		}
		this.fireBow = true;
		this.tempspeed = this.localSpeed;
		// Caches the transform once; the turning in Attack goes through _me.
		if (!this._me)
		{
			this._me = transform;
		}
		this.model.animation[this.moveAnim.name].wrapMode = WrapMode.Loop;
		this.model.animation[this.attackAnim1.name].wrapMode = WrapMode.Loop;
		this.model.animation[this.attackAnim2.name].wrapMode = WrapMode.Loop;
		this.model.animation[this.idleAnim.name].wrapMode = WrapMode.Loop;
		this.bloodTexture = (Texture)Resources.Load("damage", typeof(Texture));
		// Both arrays are indexed like arrows, so entry i holds the local position and the
		// Euler-angle rotation that arrows[i] had at start.
		this.arrowsQuiverPosition = new Vector3[arrows.Length];
		this.arrowsQuiverRotation = new Vector3[arrows.Length];
		for (int i = 0; i < arrows.Length; i++)
		{
			this.arrowsQuiverPosition[i] = arrows[i].localPosition;
			this.arrowsQuiverRotation[i] = arrows[i].localRotation.eulerAngles;
			// These layer assignments sit inside the loop, so they repeat for each arrow and are
			// skipped when arrows is empty; Attack sets the layer of attackAnim1 again on each
			// call.
			this.model.animation[this.attackAnim1.name].layer = 100;
			this.model.animation[this.attackAnim2.name].layer = 101;
			this.model.animation[this.attackAnim3.name].layer = 102;
		}
	}

	public virtual void Update()
	{
		// While health is zero or below, this runs every frame, stopping the attack clip and
		// playing idle.
		if (!(GameController.MAX_HEALTH > 0))
		{
			model.animation.Stop(attackAnim1.name);
			model.animation.Play(idleAnim.name);
		}
	}

	public virtual void Attack()
	{
		// The arrow held in the hand is shown until 87% of the attack clip and hidden after that,
		// close to the point where the projectile is spawned below.
		if (!(this.model.animation[this.attackAnim1.name].normalizedTime >= 0.87f))
		{
			this.arrowEnemyhand.renderer.enabled = true;
		}
		else
		{
			this.arrowEnemyhand.renderer.enabled = false;
		}
		// No attack step runs while a fall or hit clip plays, so those reactions are not cut off.
		if ((!model.animation.IsPlaying("fallBack")) && (!model.animation.IsPlaying("fallToFace")) && (!model.animation.IsPlaying("hit1")))
		{
			this.model.animation.Play(this.attackAnim1.name);
			this.model.animation[this.attackAnim1.name].layer = 100;
			// Fires once the clip passes about 87.2%; fireBow then stays false for 1.5 s, so later
			// frames past that point in the same cycle spawn nothing.
			if (!(this.model.animation[this.attackAnim1.name].normalizedTime <= 0.872222f) && this.fireBow)
			{
				UnityEngine.Object.Instantiate(this.arrowEnemyPrefab, this.arrowEnemy.transform.position, this.arrowEnemy.transform.rotation);
				this.fireBow = false;
				Invoke("fireBowTrue", 1.5f);
			}
			// Past 98% the clip is rewound to 0 by hand, giving a continuous loop.
			if (!(this.model.animation[this.attackAnim1.name].normalizedTime <= 0.98f))
			{
				this.model.animation[this.attackAnim1.name].normalizedTime = 0;
			}
			// Slerp with t = deltaTime × 9 closes part of the gap each frame: at 60 fps t is about
			// 0.15, so roughly 15% of the remaining turn. The next line keeps only the yaw, so the
			// body stays upright when the player is higher or lower.
			this._me.rotation = Quaternion.Slerp(this._me.rotation, Quaternion.LookRotation(this.player.position - this._me.position), Time.deltaTime * 9);
			this._me.eulerAngles = new Vector3(0, this._me.eulerAngles.y, 0);
			isZombieRun = false;
		}
	}

	public virtual void ZombieHitPlayer()
	{
		// The integer overload of Random.Range excludes its upper bound, so this picks 0 or 1 with
		// equal odds.
		if (UnityEngine.Random.Range(0, 2) == 0)
		{
			audio.PlayOneShot(this.zombieAttack1, 2);
		}
		else
		{
			audio.PlayOneShot(this.zombieAttack2, 2);
		}
		this.isZombieHit = false;
	}

	public virtual void ZombieRun()
	{
	}

	public virtual void PlayerHit()
	{
		audio.PlayOneShot(this.playerHit1, 2);
	}

	public virtual void ForDrawingBloodTexture()
	{
		this.isDrawBloodTexture = false;
	}

	public virtual void EnemyCamera()
	{
		if (mycamera)
		{
			mycamera.SetActive(true);
			fireButton.SetActive(false);
			mainCamera.SetActive(false);
		}
	}

	public virtual void CameraChange()
	{
		// No null check here, unlike EnemyCamera; Start schedules this call only when mycamera is
		// set.
		mycamera.SetActive(false);
		fireButton.SetActive(true);
		mainCamera.SetActive(true);
	}

	public virtual void fireBowTrue()
	{
		this.fireBow = true;
	}
}
