/*
 * Checks player movement, camera and touch-control scripts by feeding fake touches, keys, mouse
 * and axes through Input and stepping the host. Player and Archer look objects up by name on each
 * use, so they follow whichever scene is loaded. Whole-scene tests enter through Practice, which
 * loads scene 1 without an intro, or through StartLevel. The others build minimal objects with
 * Scenes.Make and wire fields by hand. Touches are held across later steps until replaced, so a
 * gesture ends with an empty SetTouches call.
 */
using UnityEngine;
using Xunit;

public class MovementTests : Play
{
	/// <summary>
	/// The default Stationary phase and zero delta model a finger held still.
	/// </summary>
	static Touch Finger (int id, float x, float y, TouchPhase phase = TouchPhase.Stationary, float dx = 0, float dy = 0)
	{
		return new Touch { fingerId = id, position = new Vector2(x, y), phase = phase, deltaPosition = new Vector2(dx, dy) };
	}

	static Transform Player { get { return GameObject.Find("Player").transform; } }
	static Animation Archer { get { return GameObject.Find("ArcherPlayer").animation; } }

	static void Practice ()
	{
		MainMenu.Practice = true;
		Application.LoadLevel(1);
		Host.Step(2);
	}

	[Fact]
	public void MoveStickWalksThenRunsBackwardsAndSidestepsWithFootsteps ()
	{
		PlayerPrefs.SetString("MusicOn", "True");
		// Set before loading, so the stick is held from the first frame.
		Input.SetTouches(Finger(0, 192, 390));
		Practice();
		Vector3 start = Player.position;
		// The first second covers about 4 units, rounded to whole units. After 2.5 s more the
		// player runs at about 6 units a second, and the footstep clip plays 4 or 5 times over the
		// 4.5 s.
		Host.Run(1f);
		Assert.Equal(4f, (Player.position - start).magnitude, 0);
		Assert.True(Archer.IsPlaying("playerwalkAnim"));
		Host.Run(2.5f);
		start = Player.position;
		Host.Run(1f);
		Assert.Equal(6f, (Player.position - start).magnitude, 0);
		Assert.True(Archer.IsPlaying("runPlayerWithBowForwAnim"));
		Assert.InRange(AudioSource.played.FindAll(c => c == "walksoundclip").Count, 4, 5);

		// Low on the stick the player moves backwards, dropping z by over 3 in a second.
		Input.SetTouches(Finger(0, 192, 10));
		start = Player.position;
		Host.Run(1f);
		Assert.True(Player.position.z < start.z - 3);

		// Right of centre sidesteps along +x and shifts the camera pivot below -0.3 in local x.
		Input.SetTouches(Finger(0, 380, 200));
		start = Player.position;
		Host.Run(1f);
		Assert.True(Player.position.x > start.x + 2);
		Assert.True(GameObject.Find("CameraPivot").transform.localPosition.x < -0.3f);
	}

	[Fact]
	public void RotateStickTurnsTheArcherAndTiltsThePivotByHalf ()
	{
		// On the rotate stick's right edge the player turns to about 50 degrees in 0.5 s.
		Input.SetTouches(Finger(0, 959, 240));
		Practice();
		Host.Run(0.5f);
		Assert.InRange(Player.eulerAngles.y, 48, 53);
		Input.SetTouches(Finger(0, 704, 439));
		Host.Run(0.5f);
		// Unity reports angles in 0 to 360, so a tilt of -26 to -22 degrees reads as 334 to 338.
		Assert.InRange(GameObject.Find("CameraPivot").transform.localEulerAngles.x, 360 - 26, 360 - 22);
	}

	[Fact]
	public void StandingStillIdlesAndDrawsWhileShootingOrFireSelectedHoldsInPlace ()
	{
		Practice();
		// Standing still, ShootAnim is set within 3 frames and shoot plays. While shooting, the
		// move stick cannot move the player.
		Host.Step(3);
		Assert.True(FireButton.ShootAnim);
		Host.Run(0.5f);
		Assert.True(Archer.IsPlaying("shoot"));
		Vector3 start = Player.position;
		Input.SetTouches(Finger(0, 192, 390));
		Host.Run(0.5f);
		Assert.Equal(start, Player.position);

		// With shoot stopped and fire deselected, both sticks are held at once. Position holds
		// while the body still turns past 40 degrees, and fire is selected again within 2.4 s
		// more.
		Archer.Stop("shoot");
		FireButton.istexFire = false;
		Input.SetTouches(Finger(0, 192, 390), Finger(1, 959, 240));
		Host.Step(1);
		start = Player.position;
		Host.Run(0.5f);
		Assert.Equal(start, Player.position);
		Assert.True(Player.eulerAngles.y > 40);
		Host.Run(2.4f);
		Assert.True(FireButton.istexFire);
	}

	[Fact]
	public void OnTheHorseTheArcherRidesOnItsSpineWithTheMountedCamera ()
	{
		Practice();
		// getOn mounts the horse, parenting the archer to the Bip01 Spine1 bone and moving the
		// camera to the mounted local position.
		FireButton.enableHorse = true;
		FireButton.getOn = true;
		Host.Step(2);
		Transform rider = GameObject.Find("ArcherPlayer").transform;
		Assert.Equal("Bip01 Spine1", rider.parent.name);
		Assert.Equal(new Vector3(0.8248644f, 1.478552f, -4.059288f), GameObject.Find("Main Camera").transform.localPosition);
		FireButton.getOn = false;
		Host.Run(1f);
		Assert.True(GameObject.Find("horseSaddle").animation.IsPlaying("HorseIdleAnim"));
		Vector3 start = Player.position, seat = rider.position;
		Input.SetTouches(Finger(0, 192, 390));
		Host.Run(1f);
		Input.SetTouches();
		Assert.True((Player.position - start).magnitude > 2);
		// The rider moves by exactly the player's displacement, so the seat keeps its offset.
		Assert.Equal(Player.position - start, rider.position - seat);
		// Dismounting puts the archer back under ArcherParent.
		FireButton.enableHorse = false;
		Host.Step(1);
		Assert.Equal("ArcherParent", GameObject.Find("ArcherPlayer").transform.parent.name);
	}

	[Fact]
	public void DeathOnTheHorseSwapsTheArcherForTheRagdollAndPlayGoesOn ()
	{
		StartLevel(1);
		FireButton.enableHorse = true;
		FireButton.getOn = true;
		Host.Step(2);
		// What kills the rider is not in these scripts; it raises playerDeath.
		GameController.playerDeath = true;
		// After 2.1 s the archer object is gone and the ragdoll is active. A pause afterwards must
		// log no exception from GameController.
		Host.Run(2.1f);
		Assert.Null(GameObject.Find("ArcherPlayer"));
		Assert.True(GameObject.Find("PlayerRagdoll").activeSelf);
		Assert.True(GameController.onDeath);
		Tap(KeyCode.Escape);
		Assert.True(GameController.isPause);
		Assert.DoesNotContain(Debug.logs, l => l.StartsWith("Exception") && l.Contains("GameController"));
	}

	[Fact]
	public void ThirstAtZeroPlaysDie2AndOnDeathFollowsAndEndGameStopsTheSticks ()
	{
		StartLevel(5);
		// MAX_HEALTH at 0 is the zero thirst of the test name: die2 plays at once and onDeath
		// follows between 9 s and 10.5 s.
		GameController.MAX_HEALTH = 0;
		Host.Step(2);
		Assert.True(Archer.IsPlaying("die2"));
		Host.Run(9f);
		Assert.False(GameController.onDeath);
		Host.Run(1.5f);
		Assert.True(GameController.onDeath);

		Practice();
		var control = Find<PlayerRelativeControl>("Player");
		// OnEndGame disables the control and both of its joysticks.
		control.OnEndGame();
		Assert.False(control.enabled);
		Assert.False(control.moveJoystick.enabled || control.rotateJoystick.enabled);
	}

	[Fact]
	public void JoystickFollowsATouchInsideItAndReturnsToZeroOnRelease ()
	{
		GUITexture area = Scenes.Make("Stick", null, typeof(GUITexture), typeof(Joystick)).guiTexture;
		// A 200 by 200 stick sits at the origin, so a touch at (500, 500) lies outside it and is
		// ignored. A touch at (150, 50) is offset (50, -50) from the centre (100, 100); divided by
		// the half-size 100, that gives (0.5, -0.5).
		area.pixelInset = new Rect(0, 0, 200, 200);
		var stick = area.GetComponent<Joystick>();
		Input.SetTouches(Finger(3, 500, 500));
		Host.Step(2);
		Assert.Equal(Vector2.zero, stick.position);
		Input.SetTouches(Finger(3, 150, 50));
		Host.Step(1);
		Assert.Equal(new Vector2(0.5f, -0.5f), stick.position);
		// Ended returns the stick to zero. With no touches, a mouse press at (150, 100) maps the
		// same way to (0.5, 0).
		Input.SetTouches(Finger(3, 150, 50, TouchPhase.Ended));
		Host.Step(1);
		Assert.Equal(Vector2.zero, stick.position);
		Input.SetTouches();
		Input.SetMouse(new Vector3(150, 100, 0), true);
		Host.Step(1);
		Assert.Equal(new Vector2(0.5f, 0), stick.position);
	}

	[Fact]
	public void HorizontalMovementTurnsTheBodyAndTiltsThePivot ()
	{
		GUITexture area = Scenes.Make("Stick", null, typeof(GUITexture), typeof(Joystick)).guiTexture;
		area.pixelInset = new Rect(0, 0, 200, 200);
		GameObject body = Scenes.Make("Body", null, typeof(HorizontalMovementScript));
		var h = body.GetComponent<HorizontalMovementScript>();
		h.rotateJoystick = area.GetComponent<Joystick>();
		h.cameraPivot = Scenes.Make("Pivot", body.transform).transform;
		// (199, 199) is the stick's top-right corner. After 1 s the body has turned 47 to 51
		// degrees and the pivot has tilted to between -26 and -23.
		Input.SetTouches(Finger(0, 199, 199));
		Host.Run(1f);
		Assert.InRange(body.transform.eulerAngles.y, 47, 51);
		Assert.InRange(h.cameraPivot.localEulerAngles.x, 360 - 26, 360 - 23);
	}

	[Fact]
	public void OrbitCameraSwipesPitchClampsZoomsAndDrifts ()
	{
		GameObject target = Scenes.Make("Target", null);
		var orbit = Scenes.Make("Cam", null, typeof(rotate)).GetComponent<rotate>();
		orbit.target = target.transform;
		// A 100-pixel horizontal swipe turns the orbit to about 49 degrees at 12.5 units. That
		// distance is measured after removing the 0.5-unit up offset rotated with the camera.
		Input.SetTouches(Finger(0, 500, 300, TouchPhase.Moved, 100, 0));
		Host.Step(1);
		Assert.InRange(orbit.transform.eulerAngles.y, 48.5f, 49.5f);
		Assert.Equal(12.5f, (orbit.transform.position - target.transform.position - orbit.transform.rotation * new Vector3(0, 0.5f, 0)).magnitude, 2);
		// A large downward swipe is clamped at a pitch of 40 degrees.
		Input.SetTouches(Finger(0, 500, 300, TouchPhase.Moved, 0, -400));
		Host.Step(1);
		Assert.Equal(40, orbit.transform.eulerAngles.x, 1);
		// A second finger moving away zooms in to 10 units, and scrolling by -10 afterwards zooms
		// out to 15.
		Input.SetTouches(Finger(0, 500, 300, TouchPhase.Moved), Finger(1, 700, 300, TouchPhase.Moved, 40, 0));
		Host.Step(1);
		Assert.Equal(10, (orbit.transform.position - target.transform.position).magnitude, 0);
		Input.SetTouches();
		Input.SetAxis("Mouse ScrollWheel", -10);
		Host.Step(1);
		Input.SetAxis("Mouse ScrollWheel", 0);
		Assert.Equal(15, (orbit.transform.position - target.transform.position).magnitude, 0);
		// A 300-pixel flick from Began to Ended leaves a drift: ten frames later, yaw has grown by
		// 10 degrees.
		Input.SetTouches(Finger(0, 100, 300, TouchPhase.Began));
		Host.Step(1);
		Input.SetTouches(Finger(0, 400, 300, TouchPhase.Ended));
		Host.Step(1);
		Input.SetTouches();
		float y = orbit.transform.eulerAngles.y;
		Host.Step(10);
		Assert.Equal(y + 10, orbit.transform.eulerAngles.y, 1);
	}

	[Fact]
	public void SmallMoversArrowKeysTranslateSpecificPositionAndBloodCamera ()
	{
		// Five frames with Up and Right held move the keys object to (1, 0, 1), and Translate at
		// speed 0.5 raises its object to 2.5. The held child of keys ends at a fixed local
		// position, and the blood camera yaws to 180 to face the blood at z = -10.
		GameObject keys = Scenes.Make("Keys", null, typeof(button_press));
		GameObject rising = Scenes.Make("Rising", null, typeof(Translate));
		rising.GetComponent<Translate>().speed = 0.5f;
		GameObject held = Scenes.Make("Held", new Vector3(5, 5, 5), keys.transform, typeof(SpecificPosition));
		GameObject look = Scenes.Make("BloodCam", null, typeof(cam));
		FireButton.transformBlood = Scenes.Make("Blood", new Vector3(0, 0, -10), null).transform;
		Input.SetKey(KeyCode.UpArrow, true);
		Input.SetKey(KeyCode.RightArrow, true);
		Host.Step(5);
		Input.SetKey(KeyCode.UpArrow, false);
		Input.SetKey(KeyCode.RightArrow, false);
		Assert.Equal(new Vector3(1, 0, 1), keys.transform.position);
		Assert.Equal(new Vector3(0, 2.5f, 0), rising.transform.position);
		Assert.Equal(new Vector3(0.003656149f, -0.07998104f, -0.02210833f), held.transform.localPosition);
		Assert.Equal(180, look.transform.eulerAngles.y, 1);
	}

	[Fact]
	public void GuiTexturesSizeFromTheScreenAndMovableGuiDragsTheTopRect ()
	{
		GUITexture pad = Scenes.Make("Pad", null, typeof(GUITexture), typeof(joy)).guiTexture;
		GUITexture map = Scenes.Make("Minimap", null, typeof(GUITexture), typeof(GuiTextrResize)).guiTexture;
		map.GetComponent<GuiTextrResize>().txtr = map;
		var movable = Scenes.Make("Movable", null, typeof(MovableGUI)).GetComponent<MovableGUI>();
		movable.texture = new Texture2D(1, 1) { name = "card" };
		movable.rects = new[] { new Rect(100, 100, 50, 50), new Rect(120, 120, 50, 50) };
		Host.Step(1);
		// The pad and minimap insets are derived from the screen size, and both movable rects are
		// drawn.
		Assert.Equal(new Rect(448, 40, 896, 800), pad.pixelInset);
		Assert.Equal(new Rect(Screen.width * 0.017f, Screen.width * 0.018f, 192, 192), map.pixelInset);
		Assert.Equal(2, GUI.drawn.FindAll(d => d.StartsWith("Texture card")).Count);
		// The press at (130, 130) in GUI coordinates lies inside both rects, yet only the later
		// one in the array moves: dragging to (160, 140) shifts it by (30, 10), from (120, 120) to
		// (150, 130).
		Input.SetMouse(new Vector3(130, Screen.height - 130, 0), true);
		Host.Step(1);
		Input.SetMouse(new Vector3(160, Screen.height - 140, 0), true);
		Host.Step(1);
		Input.SetMouse(new Vector3(160, Screen.height - 140, 0), false);
		Host.Step(1);
		Assert.Equal(new Rect(100, 100, 50, 50), movable.rects[0]);
		Assert.Equal(new Rect(150, 130, 50, 50), movable.rects[1]);
	}
}
