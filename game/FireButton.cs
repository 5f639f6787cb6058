/*
 * Drives the archer's bow shooting and melee input. A fire press (a touch inside the fire
 * rectangle, or T in the editor) first starts a bow draw, and a second press releases it. Each
 * frame Update casts an aim ray from a fixed viewport point into hit1 and, while ShootAnim is set,
 * steps AttackWithBowNoHorse. That method moves the current arrow from quiver to hand along the
 * draw clip, pauses the "shoot" clip at full draw, and on release fires the arrow's projectile and
 * schedules checkHit against hit1. Much of the state sits in static fields shared with other
 * scripts and reset in Start, and many flags are cleared later by Invoke callbacks.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(GUITexture))]
[System.Serializable]
public class FireButton : MonoBehaviour {
	[System.NonSerialized]
	public static  bool ArrowCheck;
	[System.NonSerialized]
	public static  bool isArrowFunc ;
	[System.NonSerialized]
	public static  bool controller;
	[System.NonSerialized]
	public static  float noOfRabbits;
	[System.NonSerialized]
	public static  float noOfStags;
	[System.NonSerialized]
	public static  float noOfDeath ;
	[System.NonSerialized]
	public static  float noOfDeathSG ;
	[System.NonSerialized]
	public static  bool Stagbool ;
	[System.NonSerialized]
	public static  bool stagExcited ;
	[System.NonSerialized]
	public static  int SS4Cam ;
	[System.NonSerialized]
	public static  int statespeed;
	[System.NonSerialized]
	public static  bool control ;
	[System.NonSerialized]
	public static  GameObject Arrow1 ;
	[System.NonSerialized]
	public  static  bool setHealthbar;
	public GameObject bloodEffectStag;
	[System.NonSerialized]
	private static  GameObject CGO;
	private GameObject ac;
	public projectile projectileScript;
	[System.NonSerialized]
	public static  Transform transformArrow;
	[System.NonSerialized]
	public static  Transform transformBlood;
	[System.NonSerialized]
	public  static  Transform bloodeffect;
	private int touchCount = 0;
	[System.NonSerialized]
	public static  int Playerhealth;
	[System.NonSerialized]
	public static  int staghealth1 ;
	[System.NonSerialized]
	public static int staghealth2 ;
	[System.NonSerialized]
	public static  int staghealth3 ;
	[System.NonSerialized]
	public static  int staghealth4 ;
	[System.NonSerialized]
	public static  int staghealth5 ;
	public Transform parentTransform;
	public Texture2D FireTexture;
	public Texture2D JumpTexture;
	public Texture2D WeaponChangeTexture;
	public Texture2D FireNot;
	float SW = Screen.width;
	float SH = Screen.height;
	/// <summary>
	/// Fire touch area in screen pixels, with the origin at the bottom-left as touch positions use.
	/// At 1280x800 it starts at x 1024, y 40 and is a 192x192 square, because both sides are scaled
	/// by width.
	/// </summary>
	private Rect rectFire;
	public  AnimationClip shootFrontPlayerAnim;
	public AnimationClip attackPlayerWithoutWeaponAnim1;
	public AnimationClip attackPlayerWithoutWeaponAnim2;
	public AnimationClip attackPlayerWithSwordAnim1;
	public AnimationClip attackPlayerWithSwordAnim2;
	public AnimationClip attackPlayerWithBowAnim;
	public AnimationClip HorseAttackWithBowAnim;
	public AnimationClip PlayerAttackWithBowAnim;
	public Animation animcheck;
	public AnimationClip tempStandingAnim;
	public AnimationClip tempStandingAnim1;
	public AnimationClip tempStandingAnim2;
	public AnimationClip tempHorseAttackAnim;
	public GameObject ArrowInstantiate;
	public GameObject ArrowInstantiate1;
	public GameObject Arroww;
	public GameObject Actioncam;
	public GameObject prefebBlood;
	public GameObject prefebDirt;
	
	public AudioClip ArrowHitSound;
	public AudioClip FireSound;	
	public AudioClip arrowRelease;
	public AudioClip DeerSound;
	public AudioClip seagullDeathSound;
	public AudioClip DeerDeathSound;
	public AudioClip rabbitDeath;
	public AudioClip boardeathsound;
	public AudioClip wolfdeathsound;
	public AudioClip Elephantdeathsound;
	public AudioClip beardeathsound;
	public AudioClip liondeathsound;
	public AudioClip wolfdeath;

	/// <summary>
	/// Reference resolution for the GUI scaling matrix set at the end of OnGUI.
	/// </summary>
	public float native_width = 1280;
	public float native_height = 800;
	public GameObject muzzelFlash;
	[System.NonSerialized]
	public  static RaycastHit hit;
	[System.NonSerialized]
	public  static RaycastHit hit1; 
	[System.NonSerialized]
	public static  RaycastHit hit2;
	/// <summary>
	/// Result of the aim raycast made every Update. checkHit, getHitSetting and the long-shot test
	/// all read it.
	/// </summary>
	[System.NonSerialized]
	public static  RaycastHit hitAll;
	public  Animation idle_Anim;
	[System.NonSerialized]
	public  static float MAX_HEALTH;
	public Animation playerA;
	public GameObject horseOfPlayer;
	[System.NonSerialized]
	public  static bool isHitOne = false;
	[System.NonSerialized]
	public  static bool general = false;
	public bool isgeneral = true;
	[System.NonSerialized]
	public  static bool swordSelected = false;
	[System.NonSerialized]
	public static  bool bowSelected  = false;
	[System.NonSerialized]
	public static  bool enableHorse = false;
	[System.NonSerialized]
	public static  bool getOn = false;
	[System.NonSerialized]
	public  static bool playIdleNow;
	public int integ;
	public int forRandomAttack = 1; 
	public int forWeapon = 1;
	[System.NonSerialized]
	public static  bool fireSelected=false;
	public bool startFireSound = true;
	public int enemyPower = 10;
	public Transform archer;
	public Transform sword;
	public Transform bow;
	public Transform quiver;
	public Transform[] arrows;
	public Transform horse;
	public Transform rightHand; 
	/// <summary>
	/// Index of the arrow being drawn. After the last shot it equals arrows.Length until lastArrow
	/// resets it to 0.
	/// </summary>
	private int currentArrow = 0;
	private Vector3[] arrowsQuiverPosition;
	private Vector3[] arrowsQuiverRotation;
	/// <summary>
	/// Quiver pose of the arrow being drawn. OnGUI uses it to put the arrow back when a draw is
	/// cancelled early.
	/// </summary>
	public Vector3 tempArrowPos;
	public Vector3 tempArrowRot;
	private bool arrowGrabbed;
	private bool arrowGrabbed_Horse;
	[System.NonSerialized]
	public static bool jump;	
	public stickTo stickToScript;
	private Rect rectJump;
	private bool istexJump = true;
	private Rect rectWeapon;
	private bool istexWeaponChange = true;
	public bool weaponChangeAllowed=true;
	/// <summary>
	/// False during the fire cooldown. While it is false and the player is not on the horse, Update
	/// keeps replaying the melee clips.
	/// </summary>
	public bool fireAllowed=true;
	[System.NonSerialized]
	public static bool istexFire = true;
	[System.NonSerialized]
	public static  bool fireTexChange = true;
	[System.NonSerialized]
	public static bool fireClicked;
	public ZoomCamera zoomScript ;
	[System.NonSerialized]
	public static bool check = true;
	[System.NonSerialized]
	public static bool invers = true;
	[System.NonSerialized]
	public static bool noWeaponSelected = true;
	[System.NonSerialized]
	public static bool getOff = true;
	public projectile script;
	public GameObject MainCamera;
	public GameObject touchpad;
	public GameObject joystick;
	public bool isEnemyCameraActive;
	public GameObject arrowPrefab;
	public Ray ray1 ;
	public Ray ray2 ;
	public Vector3 p1 ;
	public Vector3 p2 ;
	public Vector3 player1;
	[System.NonSerialized]
	public static bool ShootAnim = false;
	[System.NonSerialized]
	public static  bool isShooting = true;
	public   void Start ()
		{
				// These fields are static, so they outlive a scene reload. Start sets each one
				// back to its opening value for the new round.
				stagExcited = false;
				ArrowCheck = true;
				isArrowFunc = true;
				noOfDeath=0;
				noOfDeathSG=0;
				noOfRabbits=0;
				noOfStags =0;
			Stagbool = false;
				setHealthbar = true;
				isHitOne = false;
				staghealth1=2;
				staghealth2 = 2;
				staghealth3 = 2;
				staghealth4 = 2;
				staghealth5 = 2;
				Playerhealth = 12;
				controller = false;
				control  = false;
				ShootAnim = false;
				check = true;
				statespeed = 1;
				currentArrow = 0;
				fireTexChange = true;
				fireClicked = false;
				forWeapon = 3;
				general = false;
				invers = true;
				noWeaponSelected  = true;
				swordSelected = false;
				bowSelected = false;
				enableHorse = false;
				jump = false;
				playIdleNow = true;
				startFireSound = true;
				EnemyProjectile.playerHit = false;
				MAX_HEALTH = 1000f;

		// Layout rectangles use a fraction of the screen size, and their heights are scaled by
		// width so the buttons stay square.
		rectFire = new Rect (      (Screen.width * .8f),(Screen.height * .05f),(Screen.width * .15f),(Screen.width * .15f));
		
		rectJump = new Rect (      (Screen.width * .85f),(Screen.height * .25f),(Screen.width * .1f),(Screen.width * .1f));

		rectWeapon = new Rect (      (Screen.width * .8f),(Screen.height * .65f),(Screen.width * .1f),(Screen.width * .1f));
		
		Rect inset = guiTexture.pixelInset;
		inset.x = Screen.width * .8f;
		inset.y = Screen.height * .1f;
		inset.width = Screen.width * .1f;
		inset.height = Screen.width * .1f;
		guiTexture.pixelInset = inset;
				// Each attack clip gets its own layer. In the legacy Animation system, higher
				// layers take precedence over clips on lower layers while they play.
				GameObject.Find("ArcherPlayer").animation [attackPlayerWithoutWeaponAnim1.name].layer = 27;
				GameObject.Find("ArcherPlayer").animation [attackPlayerWithoutWeaponAnim2.name].layer = 28;
				GameObject.Find("ArcherPlayer").animation [attackPlayerWithSwordAnim1.name].layer = 29;
				GameObject.Find("ArcherPlayer").animation [attackPlayerWithSwordAnim2.name].layer = 30;
				GameObject.Find("ArcherPlayer").animation [attackPlayerWithBowAnim.name].layer = 31;
				GameObject.Find("ArcherPlayer").animation [PlayerAttackWithBowAnim.name].layer = 59;
				GameObject.Find("ArcherPlayer").animation [tempStandingAnim.name].layer = 80;
				GameObject.Find("ArcherPlayer").animation [tempHorseAttackAnim.name].layer = 81;
						
				// These arrays keep track of the local position and rotation of each arrow in the quiver.
				arrowsQuiverPosition = new Vector3[arrows.Length];
				arrowsQuiverRotation = new Vector3[arrows.Length];
				// The rest poses are recorded once so that each arrow can later be returned to the
				// exact slot it started in.
				for(int i=0; i<arrows.Length; i++)
				{
						arrowsQuiverPosition[i] = arrows[i].localPosition;
						arrowsQuiverRotation[i] = arrows[i].localRotation.eulerAngles;		
					
				}
 			stickToScript = (stickTo) bow.parent.Find("bowStringHand").GetComponent("stickTo");
		// The player always starts with the bow selected, which overrides the no-weapon defaults
		// set above.
		noWeaponSelected = false;
		swordSelected = false;
		bowSelected = true;

	}

	
 public  void Update ()
	{

		if(GameController.isSnipper)
		{
			// In sniper view the main camera is pinned to a fixed local offset every frame.
			Vector3 camPos = MainCamera.transform.localPosition;
			camPos.x = 0.385f;
			camPos.y = 0.42f;
			camPos.z = -0.1f;
			MainCamera.transform.localPosition = camPos;
		}
				
		else
			
		{
			if(control)
			{
				
			// After a reverse, this waits for the draw clip to rewind to its start, then sets
			// "shoot" to forward speed again.
			if(GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].normalizedTime == 0)
			{
				ShootAnim = false;
				foreach (AnimationState state in animcheck)
				{
				
					if(state.name == "shoot")
					{
						state.speed = 1;
						
						SS4Cam = 1;
						
						Debug.Log("Pausing animation, state.speed is: " + state.speed);
						 		
						control = false;
						
					}
					
				}
					
				}
				
			}
		}
		
		// Checked every frame, so while a count sits at its goal another levelcomplete call is
		// scheduled each frame; all of them set the same flag.
		if(noOfDeath == 2 || noOfDeathSG == 10)
		{
						Invoke("levelcomplete",5f);
		}
		
						// Y reverses the shoot clip. It sets controller, which the next block
						// turns into a call to ReverseAnimation and then clears.
						if (Input.GetKey(KeyCode.Y))
						{
		 					statespeed = -1;
					controller = true;
		
						}
		
		
						if(controller)
						{
					
					check = true;
					control  = true;
					ReverseAnimation(animcheck);
					
					controller = false;
					
				}
		
		
				player1 = GameObject.Find("RayPoint").transform.position;
		
	// The aim ray starts from a fixed viewport point near the screen centre. The debug lines below
	// still show last frame's hit1, because the raycast only comes after them.
	ray1 = Camera.main.ViewportPointToRay(new Vector3(0.46666f, 0.505f, 0));

 Vector3 toHit = hit1.point - player1;
             Vector3 reflected = Vector3.Reflect(toHit, hit1.normal);
             Debug.DrawLine(player1, hit1.point, Color.green);
             Debug.DrawRay(hit1.point, reflected, Color.red);
		
				// When nothing is hit, hit1 keeps a null collider and a distance of 0. checkHit
				// then returns at once, and the long-shot branch is not taken.
				Physics.Raycast(ray1, out hit1);
		
		// Both conditions must hold: the fire cooldown is running and the player is on foot.
		// forRandomAttack then picks between the two clips of the current weapon.
		if ( ! fireAllowed)
			if( ! enableHorse)
		{
				if(noWeaponSelected)
				{
						if(forRandomAttack == 1)
						GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithoutWeaponAnim1.name, PlayMode.StopAll);
					if(forRandomAttack == 0)
						GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithoutWeaponAnim2.name, PlayMode.StopAll);
				}
				if(swordSelected)
				{
						if(forRandomAttack == 1)
						GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithSwordAnim1.name, PlayMode.StopAll);
					if(forRandomAttack == 0)
						GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithSwordAnim2.name, PlayMode.StopAll);
				}
		}
		
				// Steps the draw each frame until generalfalse clears ShootAnim.
				if(ShootAnim)
				AttackWithBowNoHorse();
		
	}
	
 public void OnGUI ()
	{
		
		// OnGUI can run several times per frame, so invers keeps a held key from toggling more
		// than once. The first press sets ShootAnim to start a draw; a press while drawing sets
		// general to release.
		if(Input.GetKey(KeyCode.T))
		{
			if(invers )
		{
		fireTexChange = ! fireTexChange;
	if(ShootAnim == false)
		ShootAnim = true;
	else
		general = true;
				invers =false;
				}

		}
					switch (Application.platform) {
						case RuntimePlatform.WindowsEditor:
				
			// Editor path. Left Control or an active draw plays melee clips when on foot, and a
			// weapon other than the bow also re-rolls the next random attack.
			if( (Input.GetKey(KeyCode.LeftControl)) ||  ShootAnim)
				if( ! enableHorse)
						{
						if(noWeaponSelected)
							{
								if(forRandomAttack == 1)
									GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithoutWeaponAnim1.name, PlayMode.StopAll);
								if(forRandomAttack == 0)
									GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithoutWeaponAnim2.name, PlayMode.StopAll);
							}
							if(swordSelected)
							{
								if(forRandomAttack == 1)
									GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithSwordAnim1.name, PlayMode.StopAll);
								if(forRandomAttack == 0)
									GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithSwordAnim2.name, PlayMode.StopAll);
							}
				
							if( ! bowSelected)
							{
							forRandomAttack = Random.Range(0,2);
							stickToScript.disabled = false;
							fireClicked = false;
								muzzelFlash.SetActiveRecursively(false);
							}
							}
				
								// If the arrow is already in the hand bone but the draw clip is
								// still before 0.15, it goes back to its saved quiver pose.
								if(currentArrow < arrows.Length && arrows[currentArrow].parent.name == "Bip01 R Hand")
									if(GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot"))
										if( ! (GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].normalizedTime >= 0.15f))
								{
								// Removes the arrow from the bowstring so it stays within the quiver
								arrows[currentArrow].parent = quiver; 
								arrows[currentArrow].localPosition = tempArrowPos;
								arrows[currentArrow].localEulerAngles = tempArrowRot;
								}
							
							break;
					
						default:
							// Touch path. It uses the same press and release toggle as the T key,
							// but only for touches inside rectFire.
							for(var i=0;i<Input.touchCount;i++)
										if(rectFire.Contains(Input.GetTouch(i).position))
										{
											if(Input.touchCount > 0)
											{
												if(invers)
												{
													fireTexChange = ! fireTexChange;
													if(ShootAnim == false)
														ShootAnim = true;
													else
														general = true;
													invers =false;
												}
											}
										}
							
							
							// With istexFire false, a press starts the cooldown: 2.4 s for the bow
							// and 0.7 s otherwise, after which FireAllowedTrue re-enables firing.
							if(istexFire == false)
								{
									fireClicked = true;
									fireSelected = true;
									if(fireAllowed )
									{
										fireAllowed=false;
										if(bowSelected)
											Invoke("FireAllowedTrue",2.4f);
										else
											Invoke("FireAllowedTrue",0.7f);
										
									}
			
								}
								else
								{
									// Without a fire press the next attack is re-rolled, the fire
									// flags are cleared, and an arrow grabbed too early is put
									// back in the quiver.
									forRandomAttack = Random.Range(0,2);
									fireSelected = false;
									fireClicked = false;
									isShooting = false;
									if(currentArrow < arrows.Length && arrows[currentArrow].parent.name == "Bip01 R Hand")
										if(GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot"))
										{
											if( ! (GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].normalizedTime >= 0.15f))
								{
								// Removes the arrow from the bowstring so it stays within the quiver
								arrows[currentArrow].parent = quiver; 
								arrows[currentArrow].localPosition = tempArrowPos;
								arrows[currentArrow].localEulerAngles = tempArrowRot;
								}
								
										}
							
								}
							
			
							break;
					}
		// Scales GUI drawn in native 1280x800 units to the screen; for example, 1920x1200 gives rx
		// = ry = 1.5.
		var rx = Screen.width /native_width;
		var ry = Screen.height /native_height;
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0,0,0), Quaternion.identity, new Vector3 (rx, ry, 1));
	}


 public  void WeaponChangeAllowedTrue ()
{
	weaponChangeAllowed = true;
	
}


 /// <summary>
 /// Cooldown end, scheduled from OnGUI. It also resets istexFire to true.
 /// </summary>
 public  void FireAllowedTrue ()
{
	fireAllowed = true;
	istexFire = true;
}


 public void getHitSetting ()
{
	// Switches the hit object's AI from patrolling to chasing the player. It expects all three
	// components on hit1's object and clears isHitOne so this runs once.
	if(isHitOne)
	{
		((PatrolToplayer)hit1.collider.gameObject.GetComponent(typeof(PatrolToplayer))).enabled = true;
		((PatrolBehaviornew)hit1.collider.gameObject.GetComponent(typeof(PatrolBehaviornew))).enabled = false;
		((wolfAI)hit1.collider.gameObject.GetComponent(typeof(wolfAI))).enabled = true;
		isHitOne = false;
	}
	
}


 /// <summary>
 /// Runs 0.02 s after a release: the animal under the aim ray (hit1) takes the shot, with its
 /// death sound and blood at the hit point; a miss does nothing. A stag loses one of its slot's
 /// health and dies at 0; a rabbit, a seagull or a wolf dies at once.
 /// </summary>
 public void checkHit ()
{
	if(hit1.collider == null)
		return;
	GameObject animal = hit1.collider.gameObject;
	AudioClip deathSound = null;
	if(animal.tag == "Stag1" || animal.tag == "Stag2" || animal.tag == "Stag3" || animal.tag == "Stag4" || animal.tag == "Stag5")
	{
		hit = hit1;
		Stagbool = true;
		Invoke("StagboolFunc", 0.1f);
		int health;
		if(animal.tag == "Stag1")
			health = --staghealth1;
		else if(animal.tag == "Stag2")
			health = --staghealth2;
		else if(animal.tag == "Stag3")
			health = --staghealth3;
		else if(animal.tag == "Stag4")
			health = --staghealth4;
		else
			health = --staghealth5;
		if(health == 0)
		{
			animal.animation.Play("death", PlayMode.StopAll);
			noOfDeath++;
			noOfStags++;
			deathSound = DeerDeathSound;
			// A dead stag stops fleeing where it fell.
			Behaviour flee = (Behaviour)animal.GetComponent("hitMoveDestIns" + animal.tag.Substring(4));
			if(flee != null)
				flee.enabled = false;
		}
	}
	else if(animal.name.StartsWith("RABBIT"))
	{
		animal.animation.Play("death", PlayMode.StopAll);
		noOfRabbits++;
		deathSound = rabbitDeath;
	}
	else if(animal.name.StartsWith("SEAGULL"))
	{
		animal.animation.Play("inAirDeathGoToFall", PlayMode.StopAll);
		noOfDeathSG++;
		deathSound = seagullDeathSound;
	}
	else if(animal.name.StartsWith("STANDARD_WOLF"))
	{
		animal.animation.Play("death", PlayMode.StopAll);
		deathSound = wolfdeathsound;
	}
	else
		return;
	// A non-fatal stag hit leaves deathSound null, so its collider stays on for the next arrow,
	// but blood is still spawned below.
	if(deathSound != null)
	{
		// A dead animal's body takes no second arrow.
		hit1.collider.enabled = false;
		if(PlayerPrefs.GetString("MusicOn") == "True")
			audio.PlayOneShot(deathSound, 1);
	}
	GameObject blood = (GameObject)Instantiate(prefebBlood, hit1.point, Quaternion.identity);
	transformBlood = blood.transform;
}


 public void levelcomplete()
{
	GameController.missionComplete = true;
}


 public void healthSet ()
	{
	}



	
 public void StagboolFunc ()
{
	Stagbool = false;	
}


 public void stablefunc ()
{
	stagExcited = false;	
}


 /// <summary>
 /// Restores the main camera and normal time, then marks the stags excited for ten seconds.
 /// </summary>
 public void maincamera()
{
	MainCamera.SetActive(true);
	Time.timeScale = 1;
	stagExcited = true;
	Invoke("stablefunc",10);
}


 public void StartSoundAgain ()
{
	startFireSound = true;
}


 public void jumpFalse ()
{
	jump = false;	
}


 public void getOnFalse ()
{
	getOn = false;	
}


 public void getOffFalse ()
{
	getOff = false;	
}


 /// <summary>
 /// Snaps the archer back to its parent's origin with no local rotation.
 /// </summary>
 public void playIdleNowTrue ()
{
	playIdleNow = true;
	GameObject.Find("ArcherPlayer").transform.localPosition = new Vector3(00.0f,0.0f,0.0f);
	GameObject.Find("ArcherPlayer").transform.localEulerAngles = new Vector3(00.0f,0.0f,0.0f);
		
}


 public void ZoomCameraTrue ()
{
	zoomScript.enabled = true;	
}


 public void AttackWithBowNoHorse ()
{
	// The empty quiver waits for lastArrow.
	if(currentArrow >= arrows.Length)
		return;
	
	
	// The draw clip is only cross-faded in when neither "shoot" nor "die1" is playing, so those
	// clips are not cut off.
	if(! GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot")
		&& ! GameObject.Find("ArcherPlayer").animation.IsPlaying("die1"))
	GameObject.Find("ArcherPlayer").animation.CrossFade(tempStandingAnim.name,0.2f,PlayMode.StopAll);
						
						isShooting = true;
		
		if(isShooting)
		{

				// The arrow is only animated once the cross-fade has fully finished; until then
				// the else branch at the end keeps it in the quiver.
				if(GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].weight == 1)
				{
				// Wraps the clip time back to the start, so a draw that runs past its end begins
				// again.
				if(GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].normalizedTime > 1)
					GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].normalizedTime = 0;
						// stickTo is switched off early in the draw and late in the release, and
						// on in between.
						if(GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].normalizedTime <= 0.4375f)
						{
								stickToScript.disabled = true;
						}
						else
							if(GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].normalizedTime >= 0.74f)
								stickToScript.disabled = true;
							else
								stickToScript.disabled = false;
				
				var temppos = new Vector3();
				var tempposp = new Vector3();
				
				var temprot = new Quaternion();
				var temprotp = new Quaternion();

				var start = 0.12f;
				
				// Each frame the arrow is set to its quiver pose and then to its hand pose, so
				// that both world poses can be read. Its world pose is then blended between them.
				if(GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].normalizedTime > start)
				{
							
							arrows[currentArrow].parent = quiver;
							arrows[currentArrow].localPosition = arrowsQuiverPosition[currentArrow];

								arrows[currentArrow].localEulerAngles = arrowsQuiverRotation[currentArrow];
								
								tempArrowPos = arrowsQuiverPosition[currentArrow];
							tempArrowRot = arrowsQuiverRotation[currentArrow];
							
								temppos = arrows[currentArrow].position;
								temprot = arrows[currentArrow].rotation;

								arrows[currentArrow].parent = rightHand; 								
								arrows[currentArrow].localPosition = new Vector3(-0.19f,0.04f,0.05f);
								arrows[currentArrow].localEulerAngles = new Vector3(0.0f,4.8f,269.3f);

								 tempposp = arrows[currentArrow].position;
								 temprotp = arrows[currentArrow].rotation;
							
								 
								// Lerp and Slerp clamp their factor to the 0 to 1 range. Position
								// moves from t = 0.12 and arrives at t = 0.22 (at t = 0.17, x =
								// 0.5); rotation waits until t = 0.21 and completes near t =
								// 0.377.
								var x = Mathf.Min ((GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].normalizedTime - start)*10,1f);
							var y = Mathf.Min ((GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].normalizedTime - start - 0.09f)*6,1f);		
							arrows[currentArrow].position = Vector3.Lerp(temppos , tempposp, x);
							 	
								arrows[currentArrow].rotation = Quaternion.Slerp(temprot , temprotp, y);
									
								
					// A shot is only armed if the draw was seen early in the clip, so joining the
					// clip late fires nothing.
					if(GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].normalizedTime < 0.2f)														//arrow being loaded on string
					arrowGrabbed = true;
										
				if( GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].normalizedTime > 0.7f)			//arrow erasing from string after shoot anim
				{

					if(general == false)
					{
						if(check)
						{
							// At full draw before release, the shoot clip is paused and invers is
							// re-armed so the next press can release.
							PausePlay();
							
							check = false;
						}
					}
					else
					{
					if(check == false)
						{
							// On release the clip resumes, which also costs one Playerhealth and
							// schedules checkHit and generalfalse.
							PausePlay();
							
							check = true;
						}
					
					if(general == false)    
						return;
					
					
					
					if(arrowGrabbed )  
					{
						// The projectile component is fetched per shot and kept in the field,
						// because lastArrow later calls GoBackToQuiver through it.
						projectileScript = (projectile)arrows[currentArrow].GetComponent("projectile");
						
						projectileScript.Shoot();
						GameObject arrowObject = GameObject.FindGameObjectWithTag("arrow" + currentArrow);
						CGO = arrowObject.transform.GetChild(0).gameObject;
						// Long shots of 35 or more units run in slow motion at 0.05. Invoke delays
						// follow scaled time, so the 0.07 s calls land after about 1.4 real
						// seconds.
						if(hit1.distance >= 35f)
						{
							GameController.iscrossbars = true;
							CGO.SetActive(true);
							setHealthbar = false;
							Time.timeScale = 0.05f;
							Invoke("zoomin",0.07f);
							Invoke("flyDeactive",0.07f);	
							
						}
						
						else
						{
							Invoke("zoomin",0.07f);
						}
						currentArrow++;
		if(PlayerPrefs.GetString("MusicOn") == "True")
		audio.PlayOneShot(arrowRelease,0.5f);
						
						// After the last arrow, currentArrow equals arrows.Length, and the draw
						// method returns at its top until lastArrow resets it.
						if(currentArrow>= arrows.Length)
												StartCoroutine(lastArrow());
					
						arrowGrabbed = false;
					}
						// With currentArrow equal to arrows.Length after the last shot, the quiver
						// is empty until lastArrow resets it.
						if(currentArrow >= arrows.Length)
							return;
						// The next arrow starts from its quiver pose.
						arrows[currentArrow].parent = quiver;
						arrows[currentArrow].localPosition = arrowsQuiverPosition[currentArrow];
						arrows[currentArrow].localEulerAngles = arrowsQuiverRotation[currentArrow];
						
					}
				}
					
				
			}
				}
								else
									{
									// While the cross-fade is still blending in, the arrow stays
									// in the quiver and the bowstring hand is not stuck.
									arrows[currentArrow].parent = quiver;
							
					arrows[currentArrow].localPosition = arrowsQuiverPosition[currentArrow];
								arrows[currentArrow].localEulerAngles = arrowsQuiverRotation[currentArrow];
								stickToScript.disabled = true;
							}
			}
}


 public void PausePlay ()
{
	// With general unset this is the full-draw pause; otherwise it is the release.
	if(general == false)
		
		PausePlayAnimation(animcheck);
		else
		
		ResumePlayAnimation(animcheck);		
}



 public void PausePlayAnimation (Animation animcheck)
{
	// This local check shadows the static field and limits the change to the first state named
	// "shoot".
	var check = true;
		
		foreach (AnimationState state1 in animcheck)
				{
			if(state1.name == "shoot")
			{
		if(check)
			{
				state1.speed = 0;
				SS4Cam = 0;	
				playIdleNow = false;
				invers =true;
				check = false;
		Debug.Log("Pausing animation, state.speed is: " + state1.speed);
		}
		
	}
}
}







 public void ResumePlayAnimation (Animation animcheck)
{
	var check = true;
		
		foreach (AnimationState state1 in animcheck)
				{
					if(state1.name == "shoot")
					{
							if(check)
							{
								// Each release costs the player one health point.
								Playerhealth--;
								state1.speed = 1;
								SS4Cam = 1;
								general = true;
								Invoke("generalfalse",1);
								check = false;
								Debug.Log("Pausing animation, state.speed is: " + state1.speed);
							}
							playIdleNow = true;
							// Scheduled for every state named "shoot", so hit1 from the next
							// Update's raycast decides the hit.
							Invoke("checkHit",0.02f);
				
						}
				}
}



 /// <summary>
 /// Plays the shoot clip backwards to undo a draw. Update restores forward speed once the draw clip
 /// rewinds to its start.
 /// </summary>
 public void ReverseAnimation (Animation animcheck)
{
	var check = true;
	stickToScript.disabled = true;	
		
		foreach (AnimationState state1 in animcheck)
				{
					if(state1.name == "shoot")
					{
							if(check)
							{
								state1.speed = -1;
								SS4Cam = -1;
								Invoke("zoomin",1);
								Invoke("generalfalse",0.5f);
							check = false;
							Debug.Log("Pausing animation, state.speed is: " + state1.speed);
							
							
							
							MonoBehaviour.print("y is pressed.......");
										playIdleNow = true;
							
						}
						
					}
				}
}

/// <summary>
/// Ends a shot cycle. With ShootAnim cleared, Update stops stepping the draw, and invers lets a new
/// press start the next draw.
/// </summary>
public void generalfalse ()
{
	general = false;
		playIdleNow = true;
	ShootAnim = false;
	invers = true;

}


 /// <summary>
 /// Undoes the long-shot effect by restoring normal time, hiding CGO and showing the health bar
 /// again.
 /// </summary>
 public void flyDeactive ()
{
	GameController.iscrossbars = false;
	Time.timeScale = 1;
	CGO.SetActive(false);
	setHealthbar = true;
}


 /// <summary>
 /// Leaves sniper view only if it is active, and returns to it 2.5 s later through zoomout.
 /// </summary>
 public void zoomin() 
{
	if(GameController.isSnipper)
	{
		GameController.isSnipper = false;
	 	Invoke("zoomout",2.5f);
	}
}


 public void zoomout ()
{
	if (! GameController.isSnipper)
	GameController.isSnipper = true;
	
}


 public IEnumerator  lastArrow (){
		// Waits a moment so the last arrow can finish its route before all arrows go back to the quiver.
		yield return new WaitForSeconds(1);
		// Every arrow returns to its recorded quiver slot, and the draw index starts again at the
		// first one.
		projectileScript.GoBackToQuiver();
		currentArrow = 0;
		for(var i=0; i<arrows.Length; i++)
		{
			arrows[i].parent = quiver;
			arrows[i].localPosition = arrowsQuiverPosition[i];
			
							arrows[i].localEulerAngles = arrowsQuiverRotation[i];
		}
	}


 /// <summary>
 /// Mounted version of the bow draw. It drives the saddle and the horse attack clip with the same
 /// draw thresholds as on foot, but releases automatically past 0.75 without a pause or a second
 /// press.
 /// </summary>
 public void AttackWithBowWithHorse ()
{

			GameObject.Find("horseSaddle").animation.CrossFade(HorseAttackWithBowAnim.name,0.2f,PlayMode.StopAll);
		GameObject.Find("ArcherPlayer").animation.Play(tempHorseAttackAnim.name,PlayMode.StopAll);
		
		isShooting = true;
		if(isShooting)
		{
				if(GameObject.Find("ArcherPlayer").animation[tempHorseAttackAnim.name].weight == 1)
				{
				if(GameObject.Find("ArcherPlayer").animation[tempHorseAttackAnim.name].normalizedTime > 1)
					GameObject.Find("ArcherPlayer").animation[tempHorseAttackAnim.name].normalizedTime = 0;
						if(GameObject.Find("ArcherPlayer").animation[tempHorseAttackAnim.name].normalizedTime <= 0.4375f)
						{
							stickToScript.disabled = true;
						}
						else
							if(GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].normalizedTime >= 0.74f)
								stickToScript.disabled = true;
							else
								stickToScript.disabled = false;
				
				var temppos = new Vector3();
				var tempposp = new Vector3();
				
				var temprot = new Quaternion();
				var temprotp = new Quaternion();

				var start = 0.12f;
				
				if(GameObject.Find("ArcherPlayer").animation[tempHorseAttackAnim.name].normalizedTime > start)
				{
							
							arrows[currentArrow].parent = quiver;
							arrows[currentArrow].localPosition = arrowsQuiverPosition[currentArrow];

								arrows[currentArrow].localEulerAngles = arrowsQuiverRotation[currentArrow];
								
								tempArrowPos = arrowsQuiverPosition[currentArrow];
							tempArrowRot = arrowsQuiverRotation[currentArrow];
							
								temppos = arrows[currentArrow].position;
								temprot = arrows[currentArrow].rotation;

								arrows[currentArrow].parent = rightHand; 								
								arrows[currentArrow].localPosition = new Vector3(-0.19f,0.04f,0.05f);
								arrows[currentArrow].localEulerAngles = new Vector3(0.0f,4.8f,269.3f);

								 tempposp = arrows[currentArrow].position;
								 temprotp = arrows[currentArrow].rotation;
							
								 
								var x = Mathf.Min ((GameObject.Find("ArcherPlayer").animation[tempHorseAttackAnim.name].normalizedTime - start)*10,1f);
							var y = Mathf.Min ((GameObject.Find("ArcherPlayer").animation[tempHorseAttackAnim.name].normalizedTime - start - 0.09f)*6,1f);		
							arrows[currentArrow].position = Vector3.Lerp(temppos , tempposp, x);
							 	
								arrows[currentArrow].rotation = Quaternion.Slerp(temprot , temprotp, y);

					
				
					if(GameObject.Find("ArcherPlayer").animation[tempHorseAttackAnim.name].normalizedTime < 0.2f)														//arrow being loaded on string
					arrowGrabbed = true;
				if( GameObject.Find("ArcherPlayer").animation[tempHorseAttackAnim.name].normalizedTime > 0.75f)			//arrow erasing from string after shoot anim
				{
					
						
						// Sets Time.timeScale to 0 every frame past 0.75, which stops scaled time
						// and pending Invoke timers until something sets it back to 1.
						Time.timeScale = 0;
					
					if(arrowGrabbed )  
					{
						projectile projectileScript1 = (projectile)arrows[currentArrow].GetComponent("projectile");
						
						projectileScript1.Shoot();
						currentArrow++;
						audio.PlayOneShot(arrowRelease,0.5f);
						// Unlike on foot, the quiver refills at once, so currentArrow wraps to 0
						// and the lines after it index a valid arrow.
						if(currentArrow>= arrows.Length)
						{
							projectileScript1.GoBackToQuiver();
							currentArrow = 0;
							for(var i=0; i<arrows.Length; i++)
							{
								arrows[i].parent = quiver;
								arrows[i].localPosition = arrowsQuiverPosition[i];

								arrows[i].localEulerAngles = arrowsQuiverRotation[i];
							}
						}
					
					
					
						arrowGrabbed = false;
					}
						arrows[currentArrow].parent = quiver;
						arrows[currentArrow].localPosition = arrowsQuiverPosition[currentArrow];

						arrows[currentArrow].localEulerAngles = arrowsQuiverRotation[currentArrow];
						}
				}
									
				
			}
				}
}

 public void Main ()
{
	

}
}
