using UnityEngine;
using Xunit;

public class MovementTests : Play
{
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
		Input.SetTouches(Finger(0, 192, 390));
		Practice();
		Vector3 start = Player.position;
		Host.Run(1f);
		Assert.Equal(4f, (Player.position - start).magnitude, 0);
		Assert.True(Archer.IsPlaying("playerwalkAnim"));
		Host.Run(2.5f);
		start = Player.position;
		Host.Run(1f);
		Assert.Equal(6f, (Player.position - start).magnitude, 0);
		Assert.True(Archer.IsPlaying("runPlayerWithBowForwAnim"));
		Assert.InRange(AudioSource.played.FindAll(c => c == "walksoundclip").Count, 4, 5);

		Input.SetTouches(Finger(0, 192, 10));
		start = Player.position;
		Host.Run(1f);
		Assert.True(Player.position.z < start.z - 3);

		Input.SetTouches(Finger(0, 380, 200));
		start = Player.position;
		Host.Run(1f);
		Assert.True(Player.position.x > start.x + 2);
		Assert.True(GameObject.Find("CameraPivot").transform.localPosition.x < -0.3f);
	}

	[Fact]
	public void RotateStickTurnsTheArcherAndTiltsThePivotByHalf ()
	{
		Input.SetTouches(Finger(0, 959, 240));
		Practice();
		Host.Run(0.5f);
		Assert.InRange(Player.eulerAngles.y, 48, 53);
		Input.SetTouches(Finger(0, 704, 439));
		Host.Run(0.5f);
		Assert.InRange(GameObject.Find("CameraPivot").transform.localEulerAngles.x, 360 - 26, 360 - 22);
	}

	[Fact]
	public void StandingStillIdlesAndDrawsWhileShootingOrFireSelectedHoldsInPlace ()
	{
		Practice();
		Host.Step(3);
		Assert.True(FireButton.ShootAnim);
		Host.Run(0.5f);
		Assert.True(Archer.IsPlaying("shoot"));
		Vector3 start = Player.position;
		Input.SetTouches(Finger(0, 192, 390));
		Host.Run(0.5f);
		Assert.Equal(start, Player.position);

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
		FireButton.enableHorse = true;
		FireButton.getOn = true;
		Host.Step(2);
		Assert.Equal("Bip01 Spine1", GameObject.Find("ArcherPlayer").transform.parent.name);
		Assert.Equal(new Vector3(0.8248644f, 1.478552f, -4.059288f), GameObject.Find("Main Camera").transform.localPosition);
		FireButton.getOn = false;
		Host.Run(1f);
		Assert.True(GameObject.Find("horseSaddle").animation.IsPlaying("HorseIdleAnim"));
		FireButton.enableHorse = false;
		Host.Step(1);
		Assert.Equal("ArcherParent", GameObject.Find("ArcherPlayer").transform.parent.name);
	}

	[Fact]
	public void ThirstAtZeroPlaysDie2AndOnDeathFollowsAndEndGameStopsTheSticks ()
	{
		StartLevel(5);
		GameController.MAX_HEALTH = 0;
		Host.Step(2);
		Assert.True(Archer.IsPlaying("die2"));
		Host.Run(9f);
		Assert.False(GameController.onDeath);
		Host.Run(1.5f);
		Assert.True(GameController.onDeath);

		Practice();
		var control = Find<PlayerRelativeControl>("Player");
		control.OnEndGame();
		Assert.False(control.enabled);
		Assert.False(control.moveJoystick.enabled || control.rotateJoystick.enabled);
	}

	[Fact]
	public void JoystickFollowsATouchInsideItAndReturnsToZeroOnRelease ()
	{
		GUITexture area = Scenes.Make("Stick", null, typeof(GUITexture), typeof(Joystick)).guiTexture;
		area.pixelInset = new Rect(0, 0, 200, 200);
		var stick = area.GetComponent<Joystick>();
		Input.SetTouches(Finger(3, 500, 500));
		Host.Step(2);
		Assert.Equal(Vector2.zero, stick.position);
		Input.SetTouches(Finger(3, 150, 50));
		Host.Step(1);
		Assert.Equal(new Vector2(0.5f, -0.5f), stick.position);
		Input.SetTouches(Finger(3, 150, 50, TouchPhase.Ended));
		Host.Step(1);
		Assert.Equal(Vector2.zero, stick.position);
		Input.SetTouches();
		Input.SetMouse(new Vector3(150, 100, 0), true);
		Host.Step(1);
		Assert.Equal(new Vector2(0.5f, 0), stick.position);
	}
}
