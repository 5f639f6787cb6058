/*
 * Drives level scenes frame by frame through the shared Play host and checks game state, time
 * scale, ad calls, saved prefs and the strings recorded in GUI.drawn. Most tests enter through
 * StartLevel, which loads scene count + 1 and dismisses the intro. Clicks use rectangles read off
 * the live GameController, so each one lands wherever the controller placed that button. Static
 * flags such as MainMenu.count, FireButton.Playerhealth and GameController.missionComplete are set
 * directly before stepping. Several tests load a second scene partway through to check the state
 * the first part left behind.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	[Fact]
	public void LevelStartsWithIntroThenHudAfterOk ()
	{
		// Count 1 with scene 2 matches what StartLevel(1) loads, but here the intro stays open so
		// its timing can be checked.
		MainMenu.count = 1;
		Application.LoadLevel(2);
		// Two frames pass before health and the HUD flag are read.
		Host.Step(2);
		Assert.Equal(12, FireButton.Playerhealth);
		Assert.False(Find<GameController>("GameController").isGUI);
		// By 3 s the intro has stopped time and drawn its OK button, which is why StartLevel waits
		// 3.1 s before clicking it.
		Host.Run(3f);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains(GUI.drawn, d => d.StartsWith("Button style10"));
		Click(IntroOk);
		Host.Step(1);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Find<GameController>("GameController").isGUI);
		// The full string pins the drawn rectangle exactly, so any layout change to this texture
		// has to be mirrored here.
		Assert.Contains("Texture twelve (1152, 12, 128, 240)", GUI.drawn);
	}

	/// <summary>
	/// Looked up fresh on each use, so after a scene reload it returns the new controller. The Same
	/// and NotSame checks below rely on this to tell a reload from an in-place restart.
	/// </summary>
	static GameController Controller { get { return Find<GameController>("GameController"); } }

	[Fact]
	public void PracticeShowsHudAtOnce ()
	{
		// With Practice set there is no intro, so the HUD is expected two frames after loading
		// with no OK click.
		MainMenu.Practice = true;
		Application.LoadLevel(1);
		Host.Step(2);
		Assert.True(Controller.isGUI);
		Assert.Contains(GUI.drawn, d => d.StartsWith("Texture twelve"));
	}

	[Fact]
	public void PauseStopsTimeShowsOneInterstitialAndResumesRestartsOrGoesToMenu ()
	{
		StartLevel(1);
		GameController g = Controller;
		// Escape pauses, freezes time and removes both on-screen controls, so GameObject.Find
		// returns null for them.
		Tap(KeyCode.Escape);
		Assert.True(GameController.isPause);
		Assert.Equal(0, Time.timeScale);
		Assert.Null(GameObject.Find("RotateJoystick"));
		Assert.Null(GameObject.Find("FireButton"));
		Click(g.rectResumeNormal);
		Assert.False(GameController.isPause);
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(GameObject.Find("RotateJoystick"));

		// Single counts every call since the constructor cleared the list, so the Escape pause and
		// resume above must not have shown a Chartboost interstitial either.
		Click(g.rectPauseNormal);
		Assert.True(GameController.isPause);
		Host.Step(3);
		Assert.Single(AdsManager.calls, c => c == "ShowChartboostInterstitial");
		// Restart from count 1 reloads scene 2 (count + 1), and a new GameController replaces g.
		Click(g.rectRestartNormal);
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotSame(g, Controller);

		// StartLevel sets count again and reloads, then the Menu button returns to scene 0 with
		// the level list open.
		StartLevel(1);
		Click(Controller.rectPauseNormal);
		Click(Controller.rectMenuNormal);
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(MainMenu.Levels);
	}

	[Fact]
	public void SceneOneRestartSwitchesToPracticeInPlaceAndEscapeGoesToMenu ()
	{
		// Count 1 in scene 1, the scene Practice uses. Here Restart turns Practice on without
		// reloading, which the Same check on the controller proves.
		StartLevel(1, 1);
		GameController g = Controller;
		Click(g.rectPauseNormal);
		Click(g.rectRestartNormal);
		Assert.True(MainMenu.Practice);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Same(g, Controller);
		// Escape in this state goes to the menu and clears Practice.
		Tap(KeyCode.Escape);
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(MainMenu.Practice);
	}

	[Fact]
	public void SettingsStopTimeAndShowSensitivitySliderUntilDone ()
	{
		StartLevel(1);
		GameController g = Controller;
		Click(g.rectSensNormal);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains(GUI.drawn, d => d.StartsWith("Slider 100"));
		// The slider rect is rebuilt from screen fractions and must match the one the settings
		// panel draws, or the press misses it.
		Rect slider = new Rect(Screen.width * 0.28f, Screen.height * 0.535f, Screen.width * 0.45f, Screen.width * 0.04f);
		// GUI y runs downward while mouse y runs upward, hence Screen.height - center.y. A press
		// one pixel inside the right end drags the value from its default 100 to above 249.
		Input.SetMouse(new Vector3(slider.xMax - 1, Screen.height - slider.center.y, 0), true);
		Host.Step(1);
		Input.SetMouse(Input.mousePosition, false);
		Assert.True(PlayerRelativeControl.hSliderValue > 249);
		Click(g.rectDoneNormal);
		Assert.Equal(1, Time.timeScale);
		Assert.False(g.isCtrl);
	}

	[Fact]
	public void ArrowBarBlinksAtTwoAndNoArrowsFailTheLevelOneSecondLater ()
	{
		StartLevel(1);
		// At 2 arrows the bar blinks, so over 60 frames it is drawn on about half of them (25 to
		// 35).
		FireButton.Playerhealth = 2;
		int shown = 0;
		// The trailing space keeps "Texture twelve" from matching.
		for (int i = 0; i < 60; i++) { Host.Step(1); if (GUI.drawn.Exists(d => d.StartsWith("Texture two "))) shown++; }
		Assert.InRange(shown, 25, 35);
		FireButton.Playerhealth = 0;
		// With no arrows, failure must land between 0.9 s and 1.1 s, which is checked from both
		// sides.
		Host.Run(0.9f);
		Assert.False(GameController.levelFailed);
		Host.Run(0.2f);
		Assert.True(GameController.levelFailed);
		Assert.Contains(GUI.drawn, d => d.StartsWith("Texture gameOver"));
		Assert.Single(AdsManager.calls, c => c == "ShowHeyzapInterstitial");
		// The failure screen reuses the resume rectangle, and clicking it loads scene 0.
		Click(Controller.rectResumeNormal);
		Assert.Equal(0, Application.loadedLevel);

		// In Practice, health 0 is refilled to 12 within one frame instead of failing the level.
		MainMenu.Practice = true;
		Application.LoadLevel(1);
		Host.Step(2);
		FireButton.Playerhealth = 0;
		Host.Step(1);
		Assert.Equal(12, FireButton.Playerhealth);
	}

	[Fact]
	public void MissionCompleteSavesBestScoreAndNextUnlocksAndLoadsTheNextLevel ()
	{
		StartLevel(2);
		// Score 7 is saved as the best, and the later run with score 3 must leave it at 7.
		GameController.score = 7;
		GameController.missionComplete = true;
		Host.Step(2);
		Assert.Single(AdsManager.calls, c => c == "ShowAdmobInterstitial");
		Assert.Equal(7, PlayerPrefs.GetInt("bestScore"));
		// Next from count 2 writes LEVEL3 "true", sets count 3 and loads scene 4, which is the new
		// count + 1.
		Click(Controller.rectResumeNormal);
		Assert.Equal("true", PlayerPrefs.GetString("LEVEL3"));
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(3, MainMenu.count);

		// Count 5 is treated as the last level: the last-mission texture shows, the style5 button
		// is absent, and the same click returns to scene 0.
		StartLevel(5);
		GameController.score = 3;
		GameController.missionComplete = true;
		Host.Step(2);
		Assert.Equal(7, PlayerPrefs.GetInt("bestScore"));
		Assert.Contains(GUI.drawn, d => d.StartsWith("Texture missionComLast"));
		Assert.DoesNotContain(GUI.drawn, d => d.StartsWith("Button style5"));
		Click(Controller.rectResumeNormal);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void FieldOfViewFollowsShootingAndSniperView ()
	{
		StartLevel(1);
		Camera cam = Camera.main;
		Animation archer = GameObject.Find("ArcherPlayer").animation;
		// Steps up to 300 frames until the archer starts shooting. After 1 s of shooting the view
		// has narrowed below 45, and sniper view narrows it below 25.
		for (int i = 0; i < 300 && !archer.IsPlaying("shoot"); i++) Host.Step(1);
		Host.Run(1f);
		Assert.True(cam.fieldOfView < 45);
		GameController.isSnipper = true;
		Host.Run(1f);
		Assert.True(cam.fieldOfView < 25);
	}

	[Fact]
	public void LevelControlShowsFirstLevelThenSecondOnRequest ()
	{
		// LevelControl is built bare, and reflection fills each named public field with an empty
		// object of the same name.
		var c = Scenes.Make("LevelControl", null, typeof(LevelControl)).GetComponent<LevelControl>();
		foreach (string f in new[] { "FirstArcherPlayer", "SecondArcherPlayer", "FirstLevelStags", "secondLevelStags", "FirstPatrolpoints", "secondPatrolpoits" })
			typeof(LevelControl).GetField(f).SetValue(c, Scenes.Make(f, null));
		// levelFirst shows only the first set with 10 stags. LevelSecond then hides the first
		// archer, shows the second set and sets 15.
		LevelControl.levelFirst = true;
		Host.Step(1);
		Assert.True(c.FirstArcherPlayer.activeSelf && c.FirstLevelStags.activeSelf && c.FirstPatrolpoints.activeSelf);
		Assert.False(c.SecondArcherPlayer.activeSelf || c.secondLevelStags.activeSelf || c.secondPatrolpoits.activeSelf);
		Assert.Equal(10, LevelControl.numOfStags);
		LevelControl.LevelSecond = true;
		Host.Step(1);
		Assert.False(c.FirstArcherPlayer.activeSelf);
		Assert.True(c.SecondArcherPlayer.activeSelf && c.secondLevelStags.activeSelf && c.secondPatrolpoits.activeSelf);
		Assert.Equal(15, LevelControl.numOfStags);
	}

	[Fact]
	public void HealthbarDrawsBarAndOutlineAndTracksItsObjectInLaterLevels ()
	{
		StartLevel(4);
		// A wolf 20 units ahead carries a healthbar. Its private screen position, read by
		// reflection, must equal the point one unit above the wolf, (0, 1, 20), projected by the
		// main camera.
		var bar = Scenes.Fill(Scenes.Make("Wolf", new Vector3(0, 0, 20), null, typeof(healthbar)).GetComponent<healthbar>());
		Host.Step(2);
		Assert.Contains(GUI.drawn, d => d.StartsWith("Texture healthBar "));
		Assert.Contains(GUI.drawn, d => d.StartsWith("Texture healthBarOutline "));
		var screen = (Vector3)typeof(healthbar).GetField("healthBarScreenPosition", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(bar);
		Assert.Equal(Camera.main.WorldToScreenPoint(new Vector3(0, 1, 20)), screen);
	}
}
