using UnityEngine;
using Xunit;

public class BarterTests : Play
{
	// The archer walks (a touch held on the move stick), so it does not stand drawing the bow.
	static void Walk () { Input.SetTouches(new Touch { fingerId = 0, position = new Vector2(100, 100), phase = TouchPhase.Stationary }); }

	// A press at one GUI point, a drag in short steps and a release at another.
	static void Drag (Vector2 from, Vector2 to)
	{
		Input.SetMouse(new Vector3(from.x, Screen.height - from.y, 0), true);
		Host.Step(1);
		for (float t = 0; t <= 1; t += 0.02f)
		{
			Vector2 p = from + (to - from) * t;
			Input.SetMouse(new Vector3(p.x, Screen.height - p.y, 0), true);
			Host.Step(1);
		}
		Input.SetMouse(new Vector3(to.x, Screen.height - to.y, 0), false);
		Host.Step(2);
	}

	static Rect Give { get { return new Rect(Screen.width * 0.44f, Screen.height * 0.4f, Screen.width * 0.125f, Screen.width * 0.065f); } }
	// The Done button of newBarter, TouchHandler and TouchHandlerNew.
	static Rect Done { get { return new Rect(Screen.width * 0.44f, Screen.height * 0.82f, Screen.height * 0.25f, Screen.height * 0.13f); } }
	static Rect Take { get { return new Rect(Screen.width * 0.44f, Screen.height * 0.6f, Screen.width * 0.125f, Screen.width * 0.065f); } }

	[Fact]
	public void LevelFiveHudDrainsThirstGreysTheScreenAndKillsTheArcherAtZeroWideningTheView ()
	{
		Walk();
		StartLevel(5);
		Assert.True(GameController.isGraphic);
		Assert.Contains(GUI.drawn, d => d.StartsWith("Texture clockFG"));
		Assert.Contains(GUI.drawn, d => d.StartsWith("Texture TexStag"));
		Assert.Contains(GUI.drawn, d => d.StartsWith("Button style7"));
		float before = GameController.MAX_HEALTH;
		Host.Run(5f);
		Assert.Equal(before - 10, GameController.MAX_HEALTH, 0);
		GUITexture grey = Find<GUITexture>("GrayScreen");
		GameController.MAX_HEALTH = 226;
		Host.Run(1f);
		Assert.True(grey.enabled);
		Assert.Equal(0.2f, grey.color.a);
		GameController.MAX_HEALTH = 99;
		Host.Step(1);
		Assert.Equal(0.4f, grey.color.a);
		GameController.MAX_HEALTH = 0.5f;
		Host.Run(0.5f);
		Assert.True(GameObject.Find("ArcherPlayer").animation.IsPlaying("die2"));
		Assert.False(Find<PlayerRelativeControl>("Player").enabled);
		Assert.True(GameController.levelFailed);
		Assert.Equal(0.2f, Time.timeScale);
		Host.Run(2f);
		Assert.True(Camera.main.fieldOfView > 90);
	}

	[Fact]
	public void WaterSplashesAtTheFeetAndFailsLevelFourTwoSecondsLater ()
	{
		Walk();
		StartLevel(4);
		Transform player = GameObject.Find("Player").transform;
		GameObject water = Scenes.Make("Water", player.position, null, typeof(BoxCollider), typeof(waterSplash));
		water.GetComponent<BoxCollider>().isTrigger = true;
		water.GetComponent<BoxCollider>().size = new Vector3(30, 4, 30);
		var splash = water.GetComponent<waterSplash>();
		splash.t = Host.Prefab(Scenes.Make("Splash", null));
		splash.t.tag = "Splash";
		splash.LeftFoot = GameObject.Find("LeftFoot").transform;
		splash.RightFoot = GameObject.Find("RightFoot").transform;
		water.transform.position = new Vector3(40, 0, 40);
		Transform stag = ((GameObject)Object.Instantiate(Scenes.Stag(1, null), water.transform.position, Quaternion.identity)).transform;
		Host.Run(0.5f);
		Assert.Contains(GameObject.FindGameObjectsWithTag("Splash"), g => g.transform.position == stag.Find("STAG_/STAG_ Pelvis/STAG_ Spine/STAG_ L Thigh/STAG_ L Calf/STAG_ L HorseLink/STAG_ L Foot").position);
		Object.Destroy(stag.gameObject);
		water.transform.position = player.position;
		splash.t = Host.Prefab(Scenes.Make("PlayerSplash", null));
		splash.t.tag = "PlayerSplash";
		Host.Run(1f);
		int splashes = GameObject.FindGameObjectsWithTag("PlayerSplash").Length;
		Assert.InRange(splashes, 16, 22);
		// With the archer turned off, as the ragdoll swap leaves it, the player still splashes.
		GameObject.Find("ArcherPlayer").SetActive(false);
		Host.Run(1.1f);
		Assert.True(GameObject.FindGameObjectsWithTag("PlayerSplash").Length > 30);
		Assert.True(waterSplash.isWaterDialog);
		Assert.True(GameController.levelFailed);
		Assert.Contains(GUI.drawn, d => d.StartsWith("Texture TimeOver"));
	}

	[Fact]
	public void BarterTradesKillsForQuiversMilkAndWaterAndRestocksLater ()
	{
		StartLevel(5);
		Barter b = Find<Barter>("Barter");
		Click(Controller.rectBarterNormal);
		Assert.True(Barter.isBarter);
		Assert.Equal(0, Time.timeScale);
		FireButton.noOfStags = 2;
		FireButton.noOfRabbits = 1;
		FireButton.Playerhealth = 5;
		GameController.MAX_HEALTH = 500;
		Click(b.rectStagImgNormal);
		Click(Give);
		Assert.Equal(1, FireButton.noOfStags);
		Click(b.rectQuiverImgNormal1);
		Click(Take);
		Click(Take);
		Assert.Equal(12, FireButton.Playerhealth);
		Assert.Equal(1, Barter.noOfQuiverVillagers);
		Click(b.rectRabbitImgNormal);
		Click(Give);
		Click(b.rectWaterBottleImgNormal1);
		Click(Take);
		Click(Take);
		Click(Take);
		Assert.Equal(900, GameController.MAX_HEALTH);
		Assert.Equal(3, Barter.noOfWaterBottleVillagers);
		Click(b.rectWaterBottleImgHover1);
		Assert.DoesNotContain(GUI.drawn, d => d.StartsWith("Button style18"));
		Barter.noOfQuiverVillagers = 0;
		Click(new Rect(Screen.width * 0.8f, Screen.height * 0.85f, Screen.width * 0.125f, Screen.width * 0.065f));
		Assert.False(Barter.isBarter);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, Barter.tempStags);
		Host.Run(119f);
		Assert.Equal(0, Barter.noOfQuiverVillagers);
		Host.Run(1.1f);
		Assert.Equal(1, Barter.noOfQuiverVillagers);
	}

	static GameController Controller { get { return Find<GameController>("GameController"); } }

	// newBarter's window open at a hut whose villagers want three stags and hold four bottles of water.
	static newBarter OpenNewBarter ()
	{
		StartLevel(5);
		Controller.BarterCam.SetActive(true);
		newBarter.isBarterwindow = true;
		newBarter.noOfStagsVillagers = 3;
		newBarter.noOfWaterBottleVillagers = 4;
		Time.timeScale = 0;
		return Find<newBarter>("newBarter");
	}

	static Rect NewGive { get { return new Rect(Screen.width * 0.44f, Screen.height * 0.4f, Screen.height * 0.25f, Screen.height * 0.13f); } }
	static Rect NewTake { get { return new Rect(Screen.width * 0.44f, Screen.height * 0.6f, Screen.height * 0.25f, Screen.height * 0.13f); } }

	[Fact]
	public void NewBarterTradesWithTheCreditRulesAndSavesUnderTheHutsKeys ()
	{
		PlayerPrefs.SetInt("NoOfStagsPlayer", 1);
		newBarter b = OpenNewBarter();
		newBarter.isHut2 = true;
		Rect give = NewGive, take = NewTake;
		Click(b.rectStagImgNormal);
		Click(give);
		Click(give);
		Assert.Equal(0, PlayerPrefs.GetInt("NoOfStagsPlayer"));
		Assert.Equal(2, PlayerPrefs.GetInt("hutTwoStags"));
		Assert.Equal(1, newBarter.noOfStagsVillagersHave);
		newBarter.noOfMilkBottleVillagers = 3;
		Click(b.rectMilkBottleImgNormal1);
		Click(take);
		Click(take);
		Assert.Equal(1, PlayerPrefs.GetInt("NoOfMilkBottlePlayer"));
		Click(b.rectWaterBottleImgNormal1);
		Click(take);
		Click(take);
		Assert.Equal(1, PlayerPrefs.GetInt("NoOfWaterBottlePlayer"));
		Assert.Equal(3, PlayerPrefs.GetInt("hutTwoWaterBottles"));
		Assert.False(PlayerPrefs.HasKey("hutOneWaterBottles"));
		Click(b.rectWaterBottleImgNormal);
		Click(give);
		Assert.Equal(0, PlayerPrefs.GetInt("NoOfWaterBottlePlayer"));
		Assert.Equal(4, PlayerPrefs.GetInt("hutTwoWaterBottles"));
		Click(Done);
		Assert.False(newBarter.isBarterwindow);
		Assert.False(Controller.BarterCam.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void NewBarterGivesNothingWithoutCreditChargesOnlyThePayingCreditAndLocksMilkAfterTwoBottles ()
	{
		PlayerPrefs.SetInt("NoOfStagsPlayer", 3);
		PlayerPrefs.SetInt("NoOfRabbitsPlayer", 3);
		newBarter b = OpenNewBarter();
		newBarter.isHut1 = true;
		newBarter.noOfMilkBottleVillagers = 5;
		newBarter.noOfQuiverVillagers = 2;
		Rect give = NewGive, take = NewTake;
		Click(b.rectWaterBottleImgNormal1);
		Click(take);
		Assert.Equal(0, PlayerPrefs.GetInt("NoOfWaterBottlePlayer"));
		// Three rabbits pay for a quiver; the stag credit given after it pays for a second one.
		Click(b.rectRabbitImgNormal);
		for (int i = 0; i < 3; i++) Click(give);
		Click(b.rectQuiverImgNormal1);
		Click(take);
		Click(b.rectStagImgNormal);
		for (int i = 0; i < 3; i++) Click(give);
		Click(b.rectQuiverImgNormal1);
		Click(take);
		Assert.Equal(2, PlayerPrefs.GetInt("NoOfQuiverPlayer"));
		Click(b.rectMilkBottleImgNormal1);
		for (int i = 0; i < 3; i++) Click(take);
		Assert.Equal(2, PlayerPrefs.GetInt("NoOfMilkBottlePlayer"));
		Click(b.rectStagImgNormal1);
		Click(take);
		Assert.Equal(1, PlayerPrefs.GetInt("NoOfStagsPlayer"));
		Assert.Equal(0, PlayerPrefs.GetInt("hutOneStags"));
	}

	// TouchHandler's screen opened in level 5, as the counts saved before it stand.
	static TouchHandler OpenTouchHandler ()
	{
		StartLevel(5);
		TouchHandler.isBarter = true;
		Host.Step(2);
		return Find<TouchHandler>("TouchHandler");
	}

	[Fact]
	public void TouchHandlerDragsAStagAcrossAndHandsTheCountBack ()
	{
		PlayerPrefs.SetInt("NoOfStags", 2);
		PlayerPrefs.SetInt("NoOfStagsVillagers", 1);
		TouchHandler t = OpenTouchHandler();
		Assert.Contains("Texture stagImg " + t.rectStagImg[1], GUI.drawn);
		Assert.DoesNotContain("Texture stagImg " + t.rectStagImg[2], GUI.drawn);
		Assert.Contains("Texture stagImg " + t.rectStagImg1[0], GUI.drawn);
		Drag(t.rectStagImg[1].center, new Vector2(600, 600));
		Assert.Equal(t.rectStartStag[0], t.rectStagImg[1]);
		Drag(t.rectStagImg[1].center, t.rectStartStag1[0].center);
		Assert.Equal(1, PlayerPrefs.GetInt("NoOfStagsPlayer"));
		Assert.Equal(2, PlayerPrefs.GetInt("NoOfStagsVillagers"));
		Assert.Equal(1, PlayerPrefs.GetInt("NoOfStags"));
		Time.timeScale = 0;
		Click(Done);
		Assert.Equal(1, FireButton.noOfStags);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TouchHandlerTradesARabbitEachWayOncePerGrabFromTheSavedCounts ()
	{
		PlayerPrefs.SetInt("NoOfRabbits", 2);
		PlayerPrefs.SetInt("NoOfRabbitsVillagers", 3);
		TouchHandler t = OpenTouchHandler();
		Drag(t.rectRabbitImg[1].center, t.rectStartRabbit1[0].center);
		Assert.Equal(1, PlayerPrefs.GetInt("NoOfRabbits"));
		Assert.Equal(4, PlayerPrefs.GetInt("NoOfRabbitsVillagers"));
		Drag(new Vector2(5, 5), new Vector2(10, 5));
		Assert.Equal(4, PlayerPrefs.GetInt("NoOfRabbitsVillagers"));
		Drag(t.rectRabbitImg1[9].center, t.rectStartRabbit[0].center);
		Assert.Equal(2, PlayerPrefs.GetInt("NoOfRabbits"));
		Assert.Equal(3, PlayerPrefs.GetInt("NoOfRabbitsVillagers"));
		Drag(new Vector2(5, 5), new Vector2(10, 5));
		Assert.Equal(3, PlayerPrefs.GetInt("NoOfRabbitsVillagers"));
	}

	[Fact]
	public void TouchHandlerReleasesTheFourthStagWhereTheScreenHoldsThreeOfEachItem ()
	{
		PlayerPrefs.SetInt("NoOfStags", 4);
		TouchHandler t = OpenTouchHandler();
		// The screen draws three quivers, bottles and milks, so the inspector holds three slots of each.
		foreach (var f in typeof(TouchHandler).GetFields())
			if (f.FieldType == typeof(Rect[]) && !f.Name.Contains("Stag") && !f.Name.Contains("Rabbit"))
				f.SetValue(t, ((Rect[])f.GetValue(t))[..3]);
		Drag(t.rectStagImg[3].center, new Vector2(600, 600));
		Assert.DoesNotContain(Debug.logs, l => l.StartsWith("Exception"));
		Assert.Equal(t.rectStartStag[0], t.rectStagImg[3]);
	}

	[Fact]
	public void TouchHandlerNewSeedsThePlayersStagsOnEachOpeningAndTradesAStagDroppedNearTheOtherSide ()
	{
		PlayerPrefs.SetInt("NoOfStags", 1);
		PlayerPrefs.SetInt("NoOfStagsPlayer", 1);
		PlayerPrefs.SetInt("NoOfStagsVillagers", 1);
		StartLevel(5);
		TouchHandlerNew t = Find<TouchHandlerNew>("TouchHandlerNew");
		TouchHandlerNew.isBarter = true;
		Host.Step(2);
		Assert.Equal(1, PlayerPrefs.GetInt("NoOfStagsPlayer"));
		Drag(t.rectStagImg1[0].center, t.rectStartStag.center);
		Assert.Equal(0, PlayerPrefs.GetInt("NoOfStagsVillagers"));
		Assert.Equal(2, PlayerPrefs.GetInt("NoOfStags"));
		Drag(new Vector2(5, 5), new Vector2(10, 5));
		Assert.Equal(0, PlayerPrefs.GetInt("NoOfStagsVillagers"));
		Click(Done);
		Assert.Equal(2, FireButton.noOfStags);
		Assert.False(TouchHandlerNew.isBarter);
		TouchHandlerNew.isBarter = true;
		Host.Step(2);
		Assert.Equal(2, PlayerPrefs.GetInt("NoOfStagsPlayer"));
	}
}
