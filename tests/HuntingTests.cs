using System.Linq;
using UnityEngine;
using Xunit;

public class HuntingTests : Play
{
	// Standing idle, the archer draws until the shot pauses at full draw.
	static void FullDraw ()
	{
		Animation archer = GameObject.Find("ArcherPlayer").animation;
		// Waits up to 600 frames for the shot to pause at full draw (playing with speed 0). The
		// cap stops a broken animation from hanging the run, and the assert below then fails
		// instead.
		for (int i = 0; i < 600 && !(archer.IsPlaying("shoot") && archer["shoot"].speed == 0); i++) Host.Step(1);
		Assert.Equal(0, archer["shoot"].speed);
	}

	/// <summary>
	/// Each call uses one arrow. The shot is released at full draw and gets 1.1 seconds to land
	/// before the caller checks its effect or shoots again.
	/// </summary>
	static void Shoot (Transform target = null)
	{
		FullDraw();
		// The extra frame puts the aim in place before the release tap.
		if (target != null) { Scenes.Aim(target); Host.Step(1); }
		Tap(KeyCode.T);
		Host.Run(1.1f);
	}

	[Fact]
	public void ShotDrawsPausesAndReleasesOneArrow ()
	{
		StartLevel(1);
		var str = Find<stickTo>("bowStringHand");
		Transform hand = GameObject.Find("Bip01 R Hand").transform, arrow = GameObject.Find("arrow0").transform;
		FullDraw();
		Assert.False(str.disabled);
		// At full draw the string is held at the archer's right hand.
		Assert.Equal(hand.position, str.transform.position);
		Assert.Equal("Bip01 R Hand", arrow.parent.name);
		Host.Run(0.5f);
		// Here Playerhealth counts arrows: a full quiver holds 12, and the tap below takes one at
		// once, leaving 11.
		Assert.Equal(0, FireButton.SS4Cam);
		Assert.Equal(12, FireButton.Playerhealth);
		Tap(KeyCode.T);
		Assert.Equal(11, FireButton.Playerhealth);
		Assert.Null(arrow.parent);
		Vector3 at = arrow.position;
		Host.Step(10);
		// More than 5 units in 10 frames shows the arrow flies free of the hand.
		Assert.True((arrow.position - at).magnitude > 5);
	}

	[Fact]
	public void EmptyQuiverRefillsAfterLastArrow ()
	{
		StartLevel(1);
		// Twelve shots spend the whole quiver, so the last one has to trigger the refill.
		for (int i = 0; i < 12; i++) Shoot();
		// Distinct exception lines are joined so that a failure prints each one once.
		Assert.Equal("", string.Join("\n", Debug.logs.Where(l => l.StartsWith("Exception")).Distinct()));
		Assert.All(Enumerable.Range(0, 12), i => Assert.Equal("quiver", GameObject.Find("arrow" + i).transform.parent.name));
	}

	[Fact]
	public void TwoHitsKillAStagThatFleesAfterTheFirstAndFallsWhereItDies ()
	{
		StartLevel(1);
		Transform stag = GameObject.Find("StagPrefab2(Clone)").transform;
		Shoot(stag);
		// After the first hit the stag has one point left, so the second hit kills it.
		Assert.Equal(1, FireButton.staghealth2);
		Assert.Equal(0, FireButton.noOfDeath);
		Assert.False(stag.GetComponent<PatrolBehaviornew>().enabled);
		Assert.False(stag.GetComponent<moveaway>().enabled);
		Assert.True(stag.animation.IsPlaying("run"));
		float facing = GameObject.Find("Player").transform.eulerAngles.y - 90;
		// The stag flees at the player's yaw minus 90. Mathf.Repeat wraps this into 0..360, the
		// range eulerAngles reports: a player at 30 gives -60, which is 300.
		Assert.Equal(Mathf.Repeat(facing, 360), stag.eulerAngles.y, 1);
		Shoot(stag);
		Assert.Equal(1, FireButton.noOfDeath);
		Assert.Equal(1, FireButton.noOfStags);
		Assert.Contains("DeerDeathSound", AudioSource.played);
		Vector3 fell = stag.position;
		Host.Run(0.3f);
		// Unchanged after 0.3 s, so a dead stag does not keep running.
		Assert.Equal(fell, stag.position);
		Assert.True(stag.animation.IsPlaying("death") && !stag.animation.IsPlaying("run"));
	}

	[Fact]
	public void FleeingStagKeepsItsFlightWhenTheNextShotHitsAnother ()
	{
		StartLevel(1);
		Transform third = Spawned("StagPrefab3"), first = Spawned("StagPrefab1");
		Shoot(third);
		Shoot(first);
		Host.Step(1);
		float facing = Mathf.Repeat(GameObject.Find("Player").transform.eulerAngles.y - 90, 360);
		// Hitting the first stag must not reset the flight of the third.
		Assert.Equal(facing, third.eulerAngles.y, 1);
		Assert.True(third.animation.IsPlaying("run"));
		Assert.Equal(facing, first.eulerAngles.y, 1);
		Assert.True(first.animation.IsPlaying("run"));
	}

	static void Practice ()
	{
		MainMenu.Practice = true;
		Application.LoadLevel(1);
		Host.Step(2);
	}

	/// <summary>
	/// Unity names instantiated copies after their prefab with a "(Clone)" suffix.
	/// </summary>
	static Transform Spawned (string name) { return GameObject.Find(name + "(Clone)").transform; }

	[Fact]
	public void LongShotShowsCloseUpInSlowMotionUntilFlyDeactive ()
	{
		Practice();
		// The 10x10x2 box centred at z 60 puts something in the shot's path at least 35 units out,
		// the distance that sets off the close-up.
		Scenes.Make("Rock", new Vector3(0, 0, 60), null, typeof(BoxCollider)).GetComponent<BoxCollider>().size = new Vector3(10, 10, 2);
		GameObject closeUp = GameObject.Find("arrow0").transform.GetChild(0).gameObject;
		FullDraw();
		Tap(KeyCode.T);
		Assert.True(FireButton.hit1.distance >= 35);
		Assert.Equal(0.05f, Time.timeScale);
		Assert.True(closeUp.activeSelf);
		Assert.True(GameController.iscrossbars);
		Host.Run(1.5f);
		Assert.Equal(1, Time.timeScale);
		Assert.False(closeUp.activeSelf);
	}

	[Fact]
	public void YKeyPlaysShotBackwardsUntilItsStart ()
	{
		Practice();
		FullDraw();
		Tap(KeyCode.T);
		Tap(KeyCode.Y);
		AnimationState shoot = GameObject.Find("ArcherPlayer").animation["shoot"];
		// Speed -1 plays the shot backwards. Once it reaches its start, the speed returns to 1.
		Assert.Equal(-1, shoot.speed);
		Assert.Equal(-1, FireButton.SS4Cam);
		Host.Run(2f);
		Assert.Equal(1, shoot.speed);
		Assert.Equal(1, FireButton.SS4Cam);
		Assert.False(FireButton.control);
	}

	[Fact]
	public void SniperViewMovesCameraAndShotLeavesItForTwoAndAHalfSeconds ()
	{
		Practice();
		// The sniper button is square, so its height is taken from the screen width too.
		Click(new Rect(Screen.width * 0.85f, Screen.height * 0.45f, Screen.width * 0.11f, Screen.width * 0.11f));
		Assert.True(GameController.isSnipper);
		Host.Step(1);
		Assert.Equal(new Vector3(0.385f, 0.42f, -0.1f), GameObject.Find("Main Camera").transform.localPosition);
		FullDraw();
		Tap(KeyCode.T);
		// Sniper view is off 0.2 s after the tap and back on by 2.7 s.
		Host.Run(0.2f);
		Assert.False(GameController.isSnipper);
		Host.Run(2.5f);
		Assert.True(GameController.isSnipper);
	}

	[Fact]
	public void FleeingStagAtBoundaryIsRemovedAndRespawned ()
	{
		StartLevel(1);
		Transform stag = Spawned("StagPrefab2");
		Shoot(stag);
		Assert.True(destroyAnimals.isStag22);
		// Putting the fleeing stag at the boundary point should get it removed within three
		// frames.
		stag.position = new Vector3(-28.5f, 0, 5);
		Host.Step(3);
		// Unity's == treats a destroyed object as null even though the C# reference remains, so
		// Assert.Null cannot be used here.
		Assert.True(stag == null);
		Assert.True(Vector3.Distance(GameObject.Find("stag2T").transform.position, Spawned("StagPrefab2").position) < 0.1f);
	}

	[Fact]
	public void EachRabbitsDeathCopiesIncludedGivesFourArrowsAndANewRabbitOncePerFiveSeconds ()
	{
		StartLevel(1);
		// Ten shots leave 2 of the 12 arrows for the rabbit kills.
		for (int i = 0; i < 10; i++) Shoot();
		// Both rabbits stand at the first stag point, so each shot there kills the one in front:
		// RABBIT1, then RABBIT2 within five seconds of it, then a copy.
		for (int kill = 1; kill <= 3; kill++)
		{
			Shoot(Spawned("RABBIT1"));
			Assert.Equal(kill, FireButton.noOfRabbits);
			// Each kill spends one arrow and gives four, a net gain of 3: 2 - 1 + 4 = 5 after the
			// first kill.
			Assert.Equal(2 + 3 * kill, FireButton.Playerhealth);
			// Two live colliders means each dead rabbit has been replaced.
			Assert.Equal(2, GameObject.FindGameObjectsWithTag("RABBIT1").Concat(GameObject.FindGameObjectsWithTag("RABBIT2")).Count(r => r.collider.enabled));
			// From the second kill on, the next rabbit appears only after the five-second limit.
			if (kill > 1) Host.Run(5f);
		}
	}

	[Fact]
	public void DeadSeagullTakesNoSecondDeathAndMakesWayAfterEightSecondsForACopyThatDiesInTurn ()
	{
		StartLevel(4);
		Transform gull = Spawned("SEAGULL1");
		Shoot(gull);
		// Times are taken from the end of Shoot, after the hit. So the body should still be there
		// at 6.5 s and gone by 7.5 s.
		float dead = Time.time;
		Assert.Equal(1, FireButton.noOfDeathSG);
		Shoot(gull);
		// A second hit on the dead gull must not count again.
		Assert.Equal(1, FireButton.noOfDeathSG);
		Host.Run(dead + 6.5f - Time.time);
		Assert.Equal(gull, Spawned("SEAGULL1"));
		Host.Run(1f);
		Assert.True(gull == null);
		Transform copy = Spawned("SEAGULL1");
		Shoot(copy);
		Assert.Equal(2, FireButton.noOfDeathSG);
		Host.Run(8f);
		Assert.True(copy == null);
		Assert.NotNull(Spawned("SEAGULL1"));
	}

	[Fact]
	public void DeadFourthWolfOfLevelFiveMakesWayAfterFifteenSecondsForACopyThatDiesInTurn ()
	{
		StartLevel(5);
		Transform wolf = Spawned("STANDARD_WOLF7");
		Shoot(wolf);
		Assert.Contains("wolfdeathsound", AudioSource.played);
		// Measured from the end of Shoot: the wolf is still there at 13.5 s and gone by 14.5 s.
		Host.Run(13.5f);
		Assert.Equal(wolf, Spawned("STANDARD_WOLF7"));
		Host.Run(1f);
		Assert.True(wolf == null);
		Transform copy = Spawned("STANDARD_WOLF7");
		Shoot(copy);
		Host.Run(15f);
		Assert.True(copy == null);
		Assert.NotNull(Spawned("STANDARD_WOLF7"));
	}

	[Fact]
	public void LevelFiveStagsCopyDiesToTwoArrows ()
	{
		StartLevel(5);
		Shoot(Spawned("StagPrefab7"));
		Shoot(Spawned("StagPrefab7"));
		Assert.Equal(1, FireButton.noOfDeath);
		// Fifteen seconds gives the copy time to appear.
		Host.Run(15f);
		Transform copy = Spawned("StagPrefab7");
		Shoot(copy);
		Shoot(copy);
		Assert.True(copy.animation.IsPlaying("death"));
		Assert.Equal(2, FireButton.noOfDeath);
	}

	[Fact]
	public void SnowLevelSpawnsWolvesBearsAndQuiversAtTheirPoints ()
	{
		StartLevel(3);
		Assert.Equal(8, GameObject.FindGameObjectsWithTag("Wolf").Length);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Bear").Length);
		Assert.Equal(GameObject.Find("bear22T").transform.position, Spawned("BEAR2").position);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Quiver").Length);
	}

	[Fact]
	public void QuiverRefillsInLevelThreeAndAddsOneInLevelFive ()
	{
		StartLevel(3);
		// The refill in level three is to the full 12, from any count.
		FireButton.Playerhealth = 3;
		Transform quiver = GameObject.FindGameObjectWithTag("Quiver").transform;
		// Moving the quiver onto the player triggers the pickup without walking there.
		quiver.position = GameObject.Find("Player").transform.position;
		Host.Step(2);
		Assert.Equal(12, FireButton.Playerhealth);
		Assert.True(quiver == null);
		Assert.NotNull(GameObject.Find("Sparkle(Clone)"));

		// With MainMenu.count at 5, the pickup adds a single arrow: 12 becomes 13. ArrowCheck is
		// cleared first, so its being set shows that this pickup ran.
		MainMenu.count = 5;
		FireButton.Playerhealth = 12;
		FireButton.ArrowCheck = false;
		quiver = GameObject.FindGameObjectWithTag("Quiver").transform;
		quiver.position = GameObject.Find("Player").transform.position;
		Host.Step(2);
		Assert.Equal(13, FireButton.Playerhealth);
		Assert.True(FireButton.ArrowCheck && FireButton.isArrowFunc);
		Assert.Null(GameObject.FindGameObjectWithTag("Quiver"));
	}

	[Fact]
	public void WalkingUpToTheSnowLevelsDogCompletesTheMission ()
	{
		StartLevel(3);
		Transform player = GameObject.Find("Player").transform, dog = GameObject.Find("Dog").transform;
		Host.Run(2f);
		Assert.False(GameController.missionComplete);
		// This point on the move stick walks forward. The loop stops within 4 units of the dog, or
		// after 600 frames.
		Input.SetTouches(new Touch { fingerId = 0, position = new Vector2(192, 390), phase = TouchPhase.Stationary });
		for (int i = 0; i < 600 && (player.position - dog.position).magnitude >= 4; i++) Host.Step(1);
		Input.SetTouches();
		// The mission completes between 1.4 and 1.6 s after the player reaches the dog.
		Host.Run(1.4f);
		Assert.False(GameController.missionComplete);
		Host.Run(0.2f);
		Assert.True(GameController.missionComplete);
	}

	[Fact]
	public void TwoStagsOrTenSeagullsCompleteTheMissionFiveSecondsLater ()
	{
		StartLevel(1);
		// Setting the kill count directly tests only the five-second delay, checked between 4.9
		// and 5.1 s.
		FireButton.noOfDeath = 2;
		Host.Run(4.9f);
		Assert.False(GameController.missionComplete);
		Host.Run(0.2f);
		Assert.True(GameController.missionComplete);
		Assert.Contains(GUI.drawn, d => d.StartsWith("Texture missionCom "));

		StartLevel(4);
		FireButton.noOfDeathSG = 10;
		Host.Run(5.1f);
		Assert.True(GameController.missionComplete);
	}

	[Fact]
	public void GetHitSettingTurnsTheHitAnimalOnThePlayer ()
	{
		StartLevel(1);
		// The wolf stands 12 units ahead with a tall box, so the aim ray hits it. Its own AI
		// scripts are off, so only getHitSetting can move it. The attack clip is assigned because
		// the turn plays it.
		GameObject wolf = Scenes.Make("Wolf", new Vector3(0, 0, 12), null, typeof(BoxCollider), typeof(PatrolBehaviornew), typeof(PatrolToplayer), typeof(wolfAI));
		wolf.GetComponent<BoxCollider>().size = new Vector3(2, 6, 2);
		wolf.GetComponent<PatrolToplayer>().enabled = false;
		wolf.GetComponent<wolfAI>().enabled = false;
		wolf.GetComponent<wolfAI>().attackAnim = Scenes.Clips(wolf, "attack")["attack"].clip;
		Host.Step(2);
		Assert.Equal("Wolf", FireButton.hit1.collider.name);
		FireButton.isHitOne = true;
		Find<FireButton>("FireButton").getHitSetting();
		Assert.False(wolf.GetComponent<PatrolBehaviornew>().enabled);
		Host.Run(2f);
		// Starting at z 12, the wolf has closed in on the player.
		Assert.True(wolf.transform.position.z < 8);
		Assert.True(wolf.animation.IsPlaying("attack"));
		Assert.False(FireButton.isHitOne);
	}

	[Fact]
	public void MainCameraBringsBackTheViewAndTimeAndExcitesStagsForTenSeconds ()
	{
		StartLevel(1);
		GameObject cam = GameObject.Find("Main Camera");
		// The camera is turned off and time is slowed first, so that maincamera is seen restoring
		// both.
		cam.SetActive(false);
		Time.timeScale = 0.05f;
		Find<FireButton>("FireButton").maincamera();
		Assert.True(cam.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.True(FireButton.stagExcited);
		Host.Run(10.1f);
		Assert.False(FireButton.stagExcited);
	}

	[Fact]
	public void MountedShotReleasesAnArrowFromTheHorse ()
	{
		StartLevel(1);
		var fire = Find<FireButton>("FireButton");
		Transform arrow = GameObject.Find("arrow0").transform;
		// The mounted attack is called once per frame until it stops time, or for at most 200
		// frames.
		for (int i = 0; i < 200 && Time.timeScale > 0; i++) { fire.AttackWithBowWithHorse(); Host.Step(1); }
		Assert.True(GameObject.Find("horseSaddle").animation.IsPlaying("HorseAttackWithBowAnim"));
		Assert.Equal(0, Time.timeScale);
		Assert.Null(arrow.parent);
	}
}
