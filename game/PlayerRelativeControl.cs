/*
 * Moves and animates a third-person archer, on foot or mounted on a horse, from two on-screen
 * joysticks, or from the keyboard axes when running in the Windows editor. Each frame, Update
 * reads static flags held on FireButton, GameController and EnemyProjectile (weapon choice, horse,
 * jump, fire, health, hit). It shows the matching weapon objects, re-parents the archer and
 * camera, turns the camera pivot and body, then picks a walk, run, strafe, idle or death branch
 * from the two stick axes. A shared countdown, myTimer, turns walking into running after the stick
 * has been held. The helper methods cross-fade clips on the "ArcherPlayer" and "horseSaddle"
 * objects, whose layers Start sets.
 */
using System;
using UnityEngine;

/// <summary>
/// Start fetches the CharacterController that RequireComponent guarantees, and Update moves the
/// body only through its Move call.
/// </summary>
[Serializable]
[RequireComponent(typeof(CharacterController))]
public class PlayerRelativeControl : MonoBehaviour
{
    /// <summary>
    /// Read each frame on every platform except the Windows editor; its x and y give both the move
    /// direction and which branch of Update runs.
    /// </summary>
    public Joystick moveJoystick;
    /// <summary>
    /// Its position is scaled by rotationSpeed and deltaTime: x turns the body about world up and y
    /// pitches cameraPivot.
    /// </summary>
    public Joystick rotateJoystick;
    public FireButton Fire_Button;
    public Animation animchek;
    [NonSerialized]
    public static bool idleset;
    [NonSerialized]
    public static bool controller;
    [NonSerialized]
    public static bool camAdjust;
    [NonSerialized]
    public static bool setplayidlenow;
    public Transform cameraPivot;
    /// <summary>
    /// Multiplies the normalized move direction, by 1 while walking and by 1.5 once running. With
    /// the default of 1, running gives 1.5 units per second before the deltaTime scaling.
    /// </summary>
    public float forwardSpeed = 1;
    public float backwardSpeed = 1;
    /// <summary>
    /// Strafing speed, scaled further by the absolute stick x. For example, a stick x of 0.6 gives
    /// 0.6 units per second.
    /// </summary>
    public float sidestepSpeed = 1;
    /// <summary>
    /// Only used while airborne, to offset the camera pivot: -jumpSpeed * 0.25 gives a pivot target
    /// z of -2 with the default of 8.
    /// </summary>
    public float jumpSpeed = 8;
    /// <summary>
    /// Scales only the horizontal x and z of the move while the controller is not grounded; 0.25
    /// leaves a quarter of ground speed.
    /// </summary>
    public float inAirMultiplier = 0.25f;
    [NonSerialized]
    public static Vector2 rotationSpeed;
    [NonSerialized]
    public static float hSliderValue = 100f;
    /// <summary>
    /// Update declares a local of the same name, so the per-frame stick magnitudes go into that
    /// local and not into this field.
    /// </summary>
    public Vector2 absJoyPos;
    private Transform thisTransform;
    private CharacterController character;
    /// <summary>
    /// SmoothDamp velocity state for the camera pivot's x and z; it must persist between frames for
    /// the damping to stay continuous.
    /// </summary>
    private Vector3 cameraVelocity;
    /// <summary>
    /// Collects airborne gravity for one frame; it is added to the move and then zeroed at the end
    /// of every Update.
    /// </summary>
    private Vector3 velocity;
    /// <summary>
    /// Start gives this clip layer 201, the highest layer set here. In Unity's legacy Animation,
    /// higher layers take priority when blending.
    /// </summary>
    public AnimationClip reverseShootAnim;
    public AnimationClip runPlayerWithoutWeaponForwAnim;
    public AnimationClip runPlayerWithSwordForwAnim;
    public AnimationClip runPlayerWithBowForwAnim;
    public AnimationClip runPlayerWithoutWeaponBackAnim;
    public AnimationClip runPlayerWithSwordBackAnim;
    public AnimationClip runPlayerWithBowBackAnim;
    public AnimationClip attackPlayerWithoutWeaponAnim1;
    public AnimationClip attackPlayerWithoutWeaponAnim2;
    public AnimationClip attackPlayerWithSwordAnim1;
    public AnimationClip attackPlayerWithSwordAnim2;
    public AnimationClip attackPlayerWithBowAnim;
    public AnimationClip runPlayerWithoutWeaponRightAnim;
    public AnimationClip runPlayerWithSwordRightAnim;
    public AnimationClip runPlayerWithBowRightAnim;
    public AnimationClip runPlayerWithoutWeaponLeftAnim;
    public AnimationClip runPlayerWithSwordLeftAnim;
    public AnimationClip runPlayerWithBowLeftAnim;
    public AnimationClip idlePlayerWithoutWeaponAnim;
    public AnimationClip idlePlayerWithSwordAnim;
    public AnimationClip idlePlayerWithBowAnim;
    public AnimationClip jumpPlayerWithoutWeaponAnim;
    public AnimationClip playerwalkAnim;


    //Animations for horse
    public AnimationClip HorseGetOnAnim;
    public AnimationClip HorseGetOffAnim;
    public AnimationClip HorseIdleAnim;
    public AnimationClip HorseRunAnim;
    public AnimationClip HorseJumpAnim;
    public AnimationClip HorseLeftTurnAnim;
    public AnimationClip HorseRightTurnAnim;
    public AnimationClip HorseAttackWithBowAnim;
    public AnimationClip horsewalkAnim;
    public AnimationClip Horsetwolegjump;

    //Animations for Player
    public AnimationClip PlayerGetOnAnim;
    public AnimationClip PlayerGetOffAnim;
    public AnimationClip PlayerIdleAnim;
    public AnimationClip PlayerRunAnim;
    public AnimationClip PlayerRunSwordAnim;
    public AnimationClip PlayerRunBowAnim;
    public AnimationClip PlayerJumpAnim;
    public AnimationClip PlayerLeftTurnAnim;
    public AnimationClip PlayerRightTurnAnim;
    public AnimationClip PlayerAttackWithBowAnim;
    public AnimationClip playertwoleghorseAnim;

	/// <summary>
	/// On-foot clips: idlePlayerAnim drives the idle branch, and Start sets deathAnim to loop.
	/// </summary>
	public AnimationClip runPlayerBackAnim;
	public AnimationClip runPlayerForwAnim;
	public AnimationClip runPlayerAimForwAnim;
	public AnimationClip runPlayerAimBackAnim;
	public AnimationClip runPlayerAimRightAnim;
	public AnimationClip runPlayerAimLeftAnim;
	public AnimationClip idlePlayerAnim;
	public AnimationClip shootFrontPlayerAnim;
	public AnimationClip deathAnim;

    public AudioClip FireSound;
    public bool startFireSound = true;
    public AudioClip walksoundclip;
    private Transform cameraHorsePosition;
    private Quaternion cameraHorseRotation = new Quaternion();
    /// <summary>
    /// Captured once in Start from the main camera's world pose.
    /// </summary>
    private Vector3 cameraArcherPosition;
    private Quaternion cameraArcherRotation;
    public GameObject sword;
    public GameObject bow;
    public GameObject quiver;
    public Transform horse;
    public Transform cameraPivotParent;
    public Transform archer;
    public GameObject mainCamera;
    public Vector2 camRotation;
    private bool isEnabled;
    public bool moving;
    public Vector3 acceleration = Vector3.zero;
    [NonSerialized]
    public static float myTimer;
    /// <summary>
    /// OnGUI fills these from myTimer as minutes, seconds and hundredths.
    /// </summary>
    private string textTime;
    private int minutes;
    private int seconds;
    private int fraction;
    public GUISkin guiSkin;
    /// <summary>
    /// Cooldown gate for footstep audio; walksound clears it and re-opens it one second later.
    /// </summary>
    public bool allowWalkSound = true;
    /// <summary>
    /// Plays the footstep clip at the player's position at volume 0.2, but only when the "MusicOn"
    /// preference holds the string "True". The one-second cooldown starts even when the sound is
    /// muted.
    /// </summary>
    public void walksound()
    {
        if (allowWalkSound)
        {
            if (PlayerPrefs.GetString("MusicOn") == "True")
                AudioSource.PlayClipAtPoint(walksoundclip, transform.position, 0.2f);
            allowWalkSound = false;
            // Invoke finds the method by its string name, so renaming allowWalkSoundTrue stops the
            // gate from ever re-opening.
            Invoke("allowWalkSoundTrue", 1);
        }
    }
    public void allowWalkSoundTrue()
    {
        allowWalkSound = true;
    }
    /// <summary>
    /// Static fields keep their values across scene loads in Unity, so Start puts the shared flags
    /// and the timer back to their starting values.
    /// </summary>
    public virtual void Start()
    {
        idleset = true;
        setplayidlenow = true;
        minutes = 0;
        seconds = 0;
        fraction = 0;
        myTimer = 3;
        controller = false;
        camAdjust = false;
        startFireSound = true;
        deathAnim.wrapMode = WrapMode.Loop;
        thisTransform = (Transform)(GetComponent(typeof(Transform)));
        character = (CharacterController)(GetComponent(typeof(CharacterController)));
        // If no "PlayerSpawn" object exists, the player keeps its placed scene position.
        GameObject obj = GameObject.Find("PlayerSpawn");
        if (obj)
            thisTransform.position = obj.transform.position;
        // Each line repeats the scene search for "ArcherPlayer". That object's Animation must
        // contain every named clip, or the indexer yields null and setting layer throws.
        GameObject.Find("ArcherPlayer").animation[reverseShootAnim.name].layer = 201;
        GameObject.Find("ArcherPlayer").animation[runPlayerWithoutWeaponForwAnim.name].layer = 21;
        GameObject.Find("ArcherPlayer").animation[runPlayerWithSwordForwAnim.name].layer = 22;
        GameObject.Find("ArcherPlayer").animation[runPlayerWithBowForwAnim.name].layer = 23;
        GameObject.Find("ArcherPlayer").animation[runPlayerWithoutWeaponBackAnim.name].layer = 24;
        GameObject.Find("ArcherPlayer").animation[runPlayerWithSwordBackAnim.name].layer = 25;
        GameObject.Find("ArcherPlayer").animation[runPlayerWithBowBackAnim.name].layer = 26;
        GameObject.Find("ArcherPlayer").animation[attackPlayerWithoutWeaponAnim1.name].layer = 27;
        GameObject.Find("ArcherPlayer").animation[attackPlayerWithoutWeaponAnim2.name].layer = 28;
        GameObject.Find("ArcherPlayer").animation[attackPlayerWithSwordAnim1.name].layer = 29;
        GameObject.Find("ArcherPlayer").animation[attackPlayerWithSwordAnim2.name].layer = 30;
        GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].layer = 31;
        GameObject.Find("ArcherPlayer").animation[runPlayerWithoutWeaponRightAnim.name].layer = 32;
        GameObject.Find("ArcherPlayer").animation[runPlayerWithSwordRightAnim.name].layer = 33;
        GameObject.Find("ArcherPlayer").animation[runPlayerWithBowRightAnim.name].layer = 34;
        GameObject.Find("ArcherPlayer").animation[runPlayerWithoutWeaponLeftAnim.name].layer = 35;
        GameObject.Find("ArcherPlayer").animation[runPlayerWithSwordLeftAnim.name].layer = 36;
        GameObject.Find("ArcherPlayer").animation[runPlayerWithBowLeftAnim.name].layer = 37;
        GameObject.Find("ArcherPlayer").animation[idlePlayerWithoutWeaponAnim.name].layer = 38;
        GameObject.Find("ArcherPlayer").animation[idlePlayerWithSwordAnim.name].layer = 39;
        GameObject.Find("ArcherPlayer").animation[idlePlayerWithBowAnim.name].layer = 40;
        GameObject.Find("ArcherPlayer").animation[jumpPlayerWithoutWeaponAnim.name].layer = 41;
        GameObject.Find("ArcherPlayer").animation[playerwalkAnim.name].layer = 62;
        GameObject.Find("ArcherPlayer").animation[playertwoleghorseAnim.name].layer = 61;
        /*Animations for player*/
        GameObject.Find("ArcherPlayer").animation[PlayerGetOnAnim.name].layer = 50;
        GameObject.Find("ArcherPlayer").animation[PlayerGetOffAnim.name].layer = 51;
        GameObject.Find("ArcherPlayer").animation[PlayerIdleAnim.name].layer = 52;
        GameObject.Find("ArcherPlayer").animation[PlayerRunAnim.name].layer = 53;
        GameObject.Find("ArcherPlayer").animation[PlayerRunSwordAnim.name].layer = 54;
        GameObject.Find("ArcherPlayer").animation[PlayerRunBowAnim.name].layer = 55;
        GameObject.Find("ArcherPlayer").animation[PlayerLeftTurnAnim.name].layer = 56;
        GameObject.Find("ArcherPlayer").animation[PlayerRightTurnAnim.name].layer = 57;
        GameObject.Find("ArcherPlayer").animation[PlayerJumpAnim.name].layer = 58;
        GameObject.Find("ArcherPlayer").animation[PlayerAttackWithBowAnim.name].layer = 59;
        // The main camera's pose is stored before Update starts re-parenting and offsetting the
        // camera.
        cameraArcherPosition = Camera.main.transform.position;
        cameraArcherRotation = Camera.main.transform.rotation;
        cameraHorseRotation.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
    }
    public virtual void OnEndGame()
    {
        moveJoystick.Disable();
        rotateJoystick.Disable();
        this.enabled = false;
    }
    /// <summary>
    /// Everything after the health check runs in a fixed order: weapon visibility, then mounting
    /// and camera, then look rotation, then the fire early-out, then movement choice, then physics
    /// move, then camera pivot, then jump.
    /// </summary>
    public virtual void Update()
    {
        rotationSpeed = new Vector2(hSliderValue, hSliderValue / 2);
        // At zero or lower health, only the final else runs: "idle" is cross-faded every frame and
        // nothing moves.
        if (!(FireButton.MAX_HEALTH <= 0))
        {
            // The three weapon flags are tested independently; if more than one is true, the later
            // block wins, so the bow overrides the sword, which overrides no weapon.
            if (FireButton.noWeaponSelected)
            {
                sword.gameObject.SetActive(false);
                bow.gameObject.SetActive(false);
                quiver.gameObject.SetActive(false);
            }
            if (FireButton.swordSelected)
            {
                sword.gameObject.SetActive(true);
                bow.gameObject.SetActive(false);
                quiver.gameObject.SetActive(false);
            }
            if (FireButton.bowSelected)
            {
                sword.gameObject.SetActive(false);
                bow.gameObject.SetActive(true);
                quiver.gameObject.SetActive(true);
            }
            if (FireButton.enableHorse)
            {
                if (FireButton.getOn)
                    GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerGetOnAnim.name, 0.5f, PlayMode.StopAll);
                // Re-parented every frame. If that bone path is missing, Transform.Find yields
                // null and the archer is detached to the scene root.
                archer.parent = horse.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1");
                // Mounted, the camera sits higher and further back than on foot: y 1.48 against
                // 0.70, and z -4.06 against -2.91.
                mainCamera.transform.localPosition = new Vector3(0.8248644f, 1.478552f, -4.059288f);
                mainCamera.transform.localEulerAngles = new Vector3(3.0f, 0.0f, 0.0f);

            }
            else
            {
                archer.parent = cameraPivotParent;
                mainCamera.transform.localPosition = new Vector3(0.8248644f, 0.703126f, -2.907867f);
                mainCamera.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
            }
            camRotation = rotateJoystick.position;
            camRotation.x *= rotationSpeed.x;
            camRotation.y *= rotationSpeed.y;
            camRotation *= Time.deltaTime;
            // Negated so that pushing the stick up pitches the pivot upward.
            cameraPivot.Rotate(-camRotation.y, 0, 0);
            // Yaw is applied in world space, so the body's pitch never tilts the turning axis.
            thisTransform.Rotate(0, camRotation.x, 0, Space.World);
            // While firing, look rotation still works, but movement, movement animation, camera
            // smoothing and jump are all skipped for the frame.
            if (FireButton.fireSelected)
                return;
            Vector3 newVelocity;
            // Only the Windows editor uses keyboard axes; every other platform, including other
            // editors, reads the joystick.
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                newVelocity = thisTransform.TransformDirection(new Vector3(Input.GetAxis("Horizontal"), 0.0f, Input.GetAxis("Vertical"))) * 1f;
            }
            else
            {
                newVelocity = thisTransform.TransformDirection(new Vector3(moveJoystick.position.x, 0.0f, moveJoystick.position.y)) * 1f;
            }
            // Flattened and normalized, so the direction has length 1 whatever the stick
            // deflection; the speed comes only from the multipliers below. A zero vector stays
            // zero.
            newVelocity.y = 0;
            newVelocity.Normalize();
            Vector3 localMove = Vector3.zero;
            Vector2 absJoyPos;
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                absJoyPos = new Vector2(Mathf.Abs(Input.GetAxis("Horizontal")), Mathf.Abs(Input.GetAxis("Vertical")));
            }
            else
            {
                absJoyPos = new Vector2(Mathf.Abs(moveJoystick.position.x), Mathf.Abs(moveJoystick.position.y));
            }
            // Releasing the stick restarts the countdown, so running has to be earned again after
            // every stop.
            if (absJoyPos.x == 0 && absJoyPos.y == 0)
                resettimer();
            // Needs both axes at exactly 1.0, a full diagonal. Equal axes also fail both of the
            // following comparisons, so the final idle/death/horse-idle else runs in the same
            // frame as well.
            if (absJoyPos.x == 1.0f && absJoyPos.y == 1.0f)
            {
                FireButton.controller = true;
                camAdjust = true;
                myTimer -= Time.deltaTime;
                if (!GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").animation.IsPlaying("die1"))
                    walksound();
                if (!(myTimer >= 0))
                {
                    newVelocity *= forwardSpeed * 1.5f;
                    if (!FireButton.jump)
                        if (!FireButton.enableHorse)
                            PlayerRunDiagonal();
                        else
                            HorseRunDiagonal();
                }
                else
                {
                    if (!(myTimer <= 0))
                    {
                        newVelocity *= forwardSpeed * 1;
                        if (!FireButton.jump)
                            if (!FireButton.enableHorse)
                                PlayerwalkDiagonal();
                            else
                                HorsewalkDiagonal();
                    }
                }
            }
            // Vertical-dominant input chooses forward or backward; the sign of y picks which.
            if (absJoyPos.y > absJoyPos.x)
            {
                FireButton.controller = true;
                camAdjust = true;
                if (!GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").animation.IsPlaying("die1"))
                    walksound();
                // In the editor, either a positive joystick y or a positive keyboard axis counts
                // as forward.
                if (moveJoystick.position.y > 0 || Input.GetAxis("Vertical") > 0)
                {
                    FireButton.controller = true;
                    camAdjust = true;
                    myTimer -= Time.deltaTime;
                    if (!(myTimer >= 0))
                    {
                        newVelocity *= forwardSpeed * 1.5f;
                        if (!FireButton.enableHorse)
                            RunForward();
                        else
                            RunForwardWithHorse();
                    }
                    else
                    {
                        if (!(myTimer <= 0))
                        {
                            newVelocity *= forwardSpeed * 1;
                            if (!FireButton.enableHorse)
                                playerwalkforward();
                            else
                                horsewalkforward();
                        }
                    }
                }
                else
                {
                    // The direction already points backward from the stick, and the speed still
                    // uses forwardSpeed, not backwardSpeed.
                    myTimer -= Time.deltaTime;
                    if (!(myTimer >= 0))
                    {
                        newVelocity *= forwardSpeed * 1.5f;
                        if (!FireButton.enableHorse)
                            RunBackward();
                        else
                            RunBackwardWithHorse();
                    }
                    else
                    {
                        if (!(myTimer <= 0))
                        {
                            newVelocity *= forwardSpeed * 1;
                            if (!FireButton.enableHorse)
                                playerwalkbackward();
                            else
                                horsewalkbackward();
                        }
                    }
                }
            }
            else
            {
                // Horizontal-dominant input strafes with no countdown. Positive x calls RunLeft,
                // and negative x calls RunRight.
                if (absJoyPos.y < absJoyPos.x)
                {
                    FireButton.controller = true;
                    camAdjust = true;
                    if (!GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").animation.IsPlaying("die1"))
                        walksound();
                    if (moveJoystick.position.x > 0 || Input.GetAxis("Horizontal") > 0)
                    {
                        FireButton.controller = true;
                        camAdjust = true;
                        if (!FireButton.enableHorse)
                            RunLeft();
                        else
                            RunLeftWithHorse();
                    }
                    else
                    {
                        if (!FireButton.enableHorse)
                            RunRight();
                        else
                            RunRightWithHorse();
                    }
                    newVelocity *= sidestepSpeed * absJoyPos.x;
                    // Camera pivot target for strafing: stick x of 0.8 gives -0.4, so the pivot
                    // slides opposite the sidestep. In the editor, a non-zero keyboard axis is
                    // used at full size instead.
                    localMove.x = Input.GetAxis("Horizontal") == 0 ? -moveJoystick.position.x * 0.5f : -Input.GetAxis("Horizontal");
                }
                else
                {
                    // Reached whenever the two magnitudes are equal, including a released stick at
                    // (0, 0).
                    if (!FireButton.enableHorse)
                    {
                        if (!(GameController.MAX_HEALTH <= 0))
                        {
                            // When the player has been hit and is not shooting, nothing is played,
                            // leaving whichever hit clip is already running.
                            if (EnemyProjectile.playerHit && !GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot"))
                            {
                            }
                            else
                            {
                                if (FireButton.playIdleNow)
                                {
                                    if (idleset)
                                    {
                                        GameObject.Find("ArcherPlayer").animation.CrossFade(idlePlayerAnim.name, 0.2f, PlayMode.StopAll);
                                        Invoke("idlesetfunc", 0.005f);
                                    }
                                    // Flips FireButton's texture flag once: the first pass sets
                                    // ShootAnim and a later one sets general. Clearing invers
                                    // stops it repeating every idle frame.
                                    if (!FireButton.control && FireButton.invers)
                                    {
                                        FireButton.fireTexChange = !FireButton.fireTexChange;
                                        if (!FireButton.ShootAnim)
                                            FireButton.ShootAnim = true;
                                        else
                                            FireButton.general = true;
                                        FireButton.invers = false;
                                    }

                                }
                            }


                        }
                        else
                        {
                            // Death is placed on layer 80 at 0.7 speed. The Invoke is queued on
                            // every frame this branch runs, so onDeath is set about two seconds
                            // after the first.
                            GameObject.Find("ArcherPlayer").animation["die2"].layer = 80;
                            GameObject.Find("ArcherPlayer").animation["die2"].speed = 0.7f;
                            GameObject.Find("ArcherPlayer").animation.CrossFade("die2", 0.2f, PlayMode.StopAll);
                            Invoke("timeScale0", 2.0f);
                        }
                    }
                    else
                    {

                        // Mounted idle is held back while getOn is set, so the mounting clip is
                        // not cut off.
                        if (!FireButton.getOn)
                        {
                            GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerIdleAnim.name, 0.5f, PlayMode.StopAll);
                            GameObject.Find("horseSaddle").animation.CrossFade(HorseIdleAnim.name, 0.5f, PlayMode.StopAll);
                        }
                    }
                }
            }
            if (character.isGrounded)
            {
            }
            else
            {
                // Airborne frames add one frame of gravity to velocity and pull the camera pivot
                // target back by jumpSpeed * 0.25.
                velocity.y += Physics.gravity.y * Time.deltaTime;
                localMove.z = -jumpSpeed * 0.25f;
                newVelocity.x = newVelocity.x * inAirMultiplier;
                newVelocity.z = newVelocity.z * inAirMultiplier;
            }
            newVelocity += velocity;
            // Full gravity is added every frame, even when grounded. This keeps a downward push on
            // Move, which the controller needs to report isGrounded.
            newVelocity += Physics.gravity;
            // Everything is scaled to this frame. At dt = 0.02, a running move of 1.5 becomes 0.03
            // units and gravity adds about -0.196 in y.
            newVelocity *= Time.deltaTime;
            // The body stays put while "shoot" plays, yet the pivot smoothing below still runs.
            if (!GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot"))
                character.Move(newVelocity);
            velocity = Vector3.zero;
            Vector3 localPosition = cameraPivot.localPosition;
            // With localMove at zero on the ground when not strafing, the pivot eases back to its
            // origin, over about 0.3 s in x and 0.5 s in z.
            localPosition.x = Mathf.SmoothDamp(localPosition.x, localMove.x, ref cameraVelocity.x, 0.3f);
            localPosition.z = Mathf.SmoothDamp(localPosition.z, localMove.z, ref cameraVelocity.z, 0.5f);
            cameraPivot.localPosition = localPosition;
            if (FireButton.jump)
                if (!FireButton.enableHorse)
                    GameObject.Find("ArcherPlayer").animation.CrossFade(jumpPlayerWithoutWeaponAnim.name, 0.5f, PlayMode.StopAll);
                else
                    if ((absJoyPos.x > 0) || (absJoyPos.y > 0))
                    {
                        GameObject.Find("horseSaddle").animation.CrossFade(HorseJumpAnim.name, 0.5f, PlayMode.StopAll);
                        GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerJumpAnim.name, 0.5f, PlayMode.StopAll);
                    }
                    else
                        if((absJoyPos.x == 0.0f)&&(absJoyPos.y == 0.0f))
                        {
                            GameObject.Find("horseSaddle").animation.CrossFade(Horsetwolegjump.name, 0.5f, PlayMode.StopAll);
                            GameObject.Find("ArcherPlayer").animation.CrossFade(playertwoleghorseAnim.name, 0.5f, PlayMode.StopAll);
                        }
        }
        else
            GameObject.Find("ArcherPlayer").animation.CrossFade("idle", 0.5f, PlayMode.StopAll);
    }
    public void idlesetfunc()
    {
        idleset = false;
    }
    /// <summary>
    /// Weapon flags are checked in order: sword, bow, then none. The bow variant waits while
    /// "shoot" or "die1" plays so those clips finish.
    /// </summary>
    public virtual void RunForward()
    {
        if (FireButton.swordSelected)
            GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithSwordForwAnim.name, 0.5f, PlayMode.StopAll);
        else
            if (FireButton.bowSelected)
            {
                if (!GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").animation.IsPlaying("die1"))
                    GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowForwAnim.name, 0.5f, PlayMode.StopAll);
            }
            else
                if (FireButton.noWeaponSelected)
                    GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithoutWeaponForwAnim.name, 0.5f, PlayMode.StopAll);
    }
    /// <summary>
    /// Every weapon uses the same horse run clip; only the rider's clip changes.
    /// </summary>
    public virtual void RunForwardWithHorse()
    {
        if (FireButton.swordSelected)
        {
            GameObject.Find("horseSaddle").animation.CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopAll);
            GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunSwordAnim.name, 0.5f, PlayMode.StopAll);
        }
        else
            if (FireButton.bowSelected)
            {
                GameObject.Find("horseSaddle").animation.CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopAll);
                GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunBowAnim.name, 0.5f, PlayMode.StopAll);
            }
            else
                if (FireButton.noWeaponSelected)
                {
                    GameObject.Find("horseSaddle").animation.CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopAll);
                    GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunAnim.name, 0.5f, PlayMode.StopAll);
                }
    }
    public virtual void RunBackward()
    {
        if (FireButton.swordSelected)
            GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithSwordBackAnim.name, 0.5f, PlayMode.StopAll);
        else
            if (FireButton.bowSelected)
            {
                if (!GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").animation.IsPlaying("die1"))
                    GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowBackAnim.name, 0.5f, PlayMode.StopAll);
            }
            else
                if (FireButton.noWeaponSelected)
                    GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithoutWeaponBackAnim.name, 0.5f, PlayMode.StopAll);
    }
    /// <summary>
    /// Plays the same clips as RunForwardWithHorse, so mounted backward and forward movement look
    /// identical.
    /// </summary>
    public virtual void RunBackwardWithHorse()
    {
        if (FireButton.swordSelected)
        {
            GameObject.Find("horseSaddle").animation.CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopAll);
            GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunSwordAnim.name, 0.5f, PlayMode.StopAll);
        }
        else
            if (FireButton.bowSelected)
            {
                GameObject.Find("horseSaddle").animation.CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopAll);
                GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunBowAnim.name, 0.5f, PlayMode.StopAll);
            }
            else
                if (FireButton.noWeaponSelected)
                {
                    GameObject.Find("horseSaddle").animation.CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopAll);
                    GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRunAnim.name, 0.5f, PlayMode.StopAll);
                }
    }
    /// <summary>
    /// Plays the ...Right clips. The unarmed case uses Play instead of CrossFade, so it switches
    /// with no blend.
    /// </summary>
    public virtual void RunLeft()
    {
        if (FireButton.swordSelected)
            GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithSwordRightAnim.name, 0.5f, PlayMode.StopAll);
        else
            if (FireButton.bowSelected)
            {
                if (!GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").animation.IsPlaying("die1"))
                    GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowRightAnim.name, 0.5f, PlayMode.StopAll);
            }
            else
                if (FireButton.noWeaponSelected)
                    GameObject.Find("ArcherPlayer").animation.Play(runPlayerWithoutWeaponRightAnim.name, PlayMode.StopAll);
    }
    /// <summary>
    /// Turning ignores the weapon choice and always uses the right-turn clips for both horse and
    /// rider.
    /// </summary>
    public virtual void RunLeftWithHorse()
    {
        GameObject.Find("horseSaddle").animation.CrossFade(HorseRightTurnAnim.name, 0.5f, PlayMode.StopAll);
        GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerRightTurnAnim.name, 0.5f, PlayMode.StopAll);
    }
    public virtual void RunRight()
    {
        if (FireButton.swordSelected)
            GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithSwordLeftAnim.name, 0.5f, PlayMode.StopAll);
        else
            if (FireButton.bowSelected)
            {
                if (!GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").animation.IsPlaying("die1"))
                    GameObject.Find("ArcherPlayer").animation.CrossFade(runPlayerWithBowLeftAnim.name, 0.5f, PlayMode.StopAll);
            }
            else
                if (FireButton.noWeaponSelected)
                    GameObject.Find("ArcherPlayer").animation.Play(runPlayerWithoutWeaponLeftAnim.name, PlayMode.StopAll);
    }
    public virtual void RunRightWithHorse()
    {
        GameObject.Find("horseSaddle").animation.CrossFade(HorseLeftTurnAnim.name, 0.5f, PlayMode.StopAll);
        GameObject.Find("ArcherPlayer").animation.CrossFade(PlayerLeftTurnAnim.name, 0.5f, PlayMode.StopAll);
    }
    /// <summary>
    /// Unlike the backward walk, this checks only "shoot", so it can cross-fade over "die1".
    /// </summary>
    public virtual void playerwalkforward()
    {
        if (!GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot"))
            GameObject.Find("ArcherPlayer").animation.CrossFade(playerwalkAnim.name, 0.5f, PlayMode.StopAll);
    }
    /// <summary>
    /// Only the horse clip changes; the rider keeps whatever clip it already has.
    /// </summary>
    public virtual void horsewalkforward()
    {
        GameObject.Find("horseSaddle").animation.CrossFade(horsewalkAnim.name, 0.5f, PlayMode.StopAll);
    }
    public virtual void playerwalkbackward()
    {
        if (!GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").animation.IsPlaying("die1"))
            GameObject.Find("ArcherPlayer").animation.CrossFade(playerwalkAnim.name, 0.5f, PlayMode.StopAll);
    }
    public virtual void horsewalkbackward()
    {
        GameObject.Find("horseSaddle").animation.CrossFade(horsewalkAnim.name, 0.5f, PlayMode.StopAll);
    }
    /// <summary>
    /// Diagonal running always uses the unarmed forward clip, whatever weapon is selected.
    /// </summary>
    public virtual void PlayerRunDiagonal()
    {
        if (!(GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot")) && !((GameObject.Find("ArcherPlayer").animation.IsPlaying("die1"))))
            GameObject.Find("ArcherPlayer").animation.Play(runPlayerWithoutWeaponForwAnim.name, PlayMode.StopAll);
    }
    public virtual void HorseRunDiagonal()
    {
        GameObject.Find("horseSaddle").animation.Play(HorseRunAnim.name, PlayMode.StopAll);
        GameObject.Find("ArcherPlayer").animation.Play(PlayerRunAnim.name, PlayMode.StopAll);
    }
    public virtual void PlayerwalkDiagonal()
    {
        if (!GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").animation.IsPlaying("die1"))
            GameObject.Find("ArcherPlayer").animation.Play(playerwalkAnim.name, PlayMode.StopAll);
    }
    /// <summary>
    /// The rider plays the run clip even while the horse walks.
    /// </summary>
    public virtual void HorsewalkDiagonal()
    {
        GameObject.Find("horseSaddle").animation.Play(horsewalkAnim.name, PlayMode.StopAll);
        GameObject.Find("ArcherPlayer").animation.Play(PlayerRunAnim.name, PlayMode.StopAll);
    }
    /// <summary>
    /// Runs on every GUI event and logs the slider each time. For myTimer = 1.5 the text is
    /// "00:01:50". Once the timer reaches zero or less, the last computed values are kept.
    /// </summary>
    public virtual void OnGUI()
    {
        print("SliderValue...  " + hSliderValue);
        if (!(myTimer <= 0))
        {
            minutes = (int)(myTimer / 60);
            seconds = (int)(myTimer % 60);
            fraction = (int)((myTimer * 100) % 100);
        }
        textTime = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
        Vector3 textPos = transform.position;
    }
    /// <summary>
    /// Called on every frame the move stick is released, restoring the three-second walk phase.
    /// </summary>
    public virtual void resettimer()
    {
        minutes = 0;
        seconds = 0;
        fraction = 0;
        myTimer = 3;
    }
    /// <summary>
    /// Hides only the saddle's renderer; the horse transform and the rider's parent stay as they
    /// are.
    /// </summary>
    public virtual void PlayIdleAndHideHorse()
    {
        horse.Find("horseSaddle").renderer.enabled = false;
        GameObject.Find("ArcherPlayer").animation.CrossFade(idlePlayerAnim.name, 0.2f, PlayMode.StopAll);
    }
    /// <summary>
    /// Only sets GameController.onDeath; it is queued two seconds after the death clip starts.
    /// </summary>
    public virtual void timeScale0()
    {
        GameController.onDeath = true;
    }
    public virtual void Main()
    {
    }
}
