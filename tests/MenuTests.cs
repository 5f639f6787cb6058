/*
 * Tests the main menu scene and the test screen. OpenMenu reloads scene 0 and runs 4.3 s before
 * fetching MainMenu, so each call returns a fresh menu. Buttons are hit through rectangles read
 * from MainMenu, except level buttons, whose positions LevelButton recomputes from screen
 * fractions. The checked outputs are prefs, MainMenu.count, Levels and Practice, time scale, ad
 * calls, drawn strings and the loaded level.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	static MainMenu OpenMenu ()
	{
		Application.LoadLevel(0);
		Host.Run(4.3f);
		return Find<MainMenu>("MainMenu");
	}

	/// <summary>
	/// Level buttons form one row of squares 0.16 screen widths wide, spaced 0.18 widths apart from
	/// x = 0.05 width. For example, level 3 starts at 0.05 + 0.36 = 0.41 width.
	/// </summary>
	static Rect LevelButton (int n) { return new Rect(Screen.width * (0.05f + 0.18f * (n - 1)), Screen.height * 0.3f, Screen.width * 0.16f, Screen.width * 0.16f); }

	[Fact]
	public void FirstStartWritesSoundDefaultsKeepsFalseAndSoundButtonSwitchesMusic ()
	{
		// SoundOn is preset to False before the first start, so the menu must add MusicOn as True
		// and keep the existing False.
		PlayerPrefs.SetString("SoundOn", "False");
		MainMenu menu = OpenMenu();
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Assert.True(menu.audio.enabled);
		// The sound button flips MusicOn at once, but the audio source is disabled only on the
		// following frame.
		Click(menu.rectSoundNormal);
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Host.Step(1);
		Assert.False(menu.audio.enabled);
		Assert.Contains(GUI.drawn, d => d.StartsWith("Button Music_Off_Btn"));
	}

	[Fact]
	public void EscapeClosesSettingsThenLevelListThenTogglesQuitDialog ()
	{
		MainMenu menu = OpenMenu();
		Click(menu.rectHuntNormal);
		Assert.True(MainMenu.Levels);
		Assert.Equal(0, Time.timeScale);
		// With settings forced open, Escape closes settings first. It then closes the level list,
		// restoring time 1 and showing the banner, and finally opens the quit dialog.
		menu.isSetting = true;
		Tap(KeyCode.Escape);
		Assert.False(menu.isSetting);
		Assert.True(MainMenu.Levels);
		// Cleared so the banner check sees only calls made by closing the list.
		AdsManager.calls.Clear();
		Tap(KeyCode.Escape);
		Assert.False(MainMenu.Levels);
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("ShowBanner", AdsManager.calls);
		Tap(KeyCode.Escape);
		Assert.Contains(GUI.drawn, d => d.StartsWith("Texture Dialogue"));
		// No closes the dialog, then a second Escape reopens it and Yes quits.
		Click(menu.rectNoNormal);
		Host.Step(1);
		Assert.DoesNotContain(GUI.drawn, d => d.StartsWith("Texture Dialogue"));
		Tap(KeyCode.Escape);
		Click(menu.rectYesNormal);
		Assert.True(Application.quit);
	}

	[Fact]
	public void HuntOpensLevelListWhereOnlyOpenLevelsStartAndPracticeLoadsSceneOne ()
	{
		MainMenu menu = OpenMenu();
		Click(menu.rectPracticeNormal);
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(MainMenu.Practice);

		menu = OpenMenu();
		Assert.Contains(GUI.drawn, d => d.StartsWith("Button huntbtn"));
		Click(menu.rectHuntNormal);
		// Level 2 is drawn chained, and clicking it leaves count at 1. Once LEVEL3 is saved as
		// "true", level 3 can be selected and its preview camera LS3CAM becomes active.
		Assert.Contains(GUI.drawn, d => d.StartsWith("Texture chain " + LevelButton(2)));
		Click(LevelButton(2));
		Assert.Equal(1, MainMenu.count);
		PlayerPrefs.SetString("LEVEL3", "true");
		Click(LevelButton(3));
		Assert.Equal(3, MainMenu.count);
		Assert.True(GameObject.Find("LS3CAM").activeSelf);
		// Enter loads scene count + 1 = 2 with time running again.
		Click(LevelButton(1));
		Click(menu.rectEnterNormal);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, MainMenu.count);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void LevelEnteredJustAfterTheMenuArcherHitsAStagStillDrawsTheBow ()
	{
		MainMenu menu = OpenMenu();
		// Waits up to 600 frames for the menu's projectile to set playerHit, then checks that the
		// level archer still plays shoot after the intro.
		for (int i = 0; i < 600 && !EnemyProjectile.playerHit; i++) Host.Step(1);
		Assert.True(EnemyProjectile.playerHit);
		Click(menu.rectHuntNormal);
		Click(LevelButton(1));
		Click(menu.rectEnterNormal);
		Host.Run(3.1f);
		Click(IntroOk);
		Host.Run(1f);
		Assert.True(GameObject.Find("ArcherPlayer").animation.IsPlaying("shoot"));
	}

	[Fact]
	public void TestScreenPlayButtonLoadsSceneOne ()
	{
		Scenes.Make("Test", null, typeof(test));
		Host.Step(1);
		// The test screen's play button spans 0.2 to 0.5 of width and height, and a click at its
		// centre loads scene 1.
		Click(new Rect(Screen.width * 0.2f, Screen.height * 0.2f, Screen.width * 0.3f, Screen.height * 0.3f));
		Assert.Equal(1, Application.loadedLevel);
	}
}
