// The tests' host: each test starts from an empty engine with its own PlayerPrefs file, and
// loads the scenes that example/Scenes.cs builds, as the game's scene files would.
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
	protected Play ()
	{
		Host.Reset();
		AdsManager.calls.Clear();
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "archery-test-prefs.txt");
		File.Delete(PlayerPrefs.path);
		PlayerPrefs.Reload();
		MainMenu.Practice = false;
		MainMenu.Levels = false;
		EnemyProjectile.playerHit = false;
		PlayerRelativeControl.hSliderValue = 100;
		waterSplash.isWaterDialog = false;
		newBarter.noOfStagsVillagersHave = 0;
		Scenes.Register();
	}

	// Loads a level as the menu does, and dismisses its intro with OK.
	protected static void StartLevel (int count, int scene = -1)
	{
		// The menu writes MusicOn "True" on the first start.
		PlayerPrefs.SetString("MusicOn", "True");
		MainMenu.count = count;
		Application.LoadLevel(scene < 0 ? count + 1 : scene);
		Host.Run(3.1f);
		Click(IntroOk);
		// The fire button comes back 0.05 s after time runs again.
		Host.Run(0.1f);
	}

	// A tap on a button, and the frame that draws what it opened.
	// The OK button of a level's intro.
	protected static Rect IntroOk { get { return new Rect(Screen.width * 0.78f, Screen.height * 0.73f, Screen.width * 0.1f, Screen.width * 0.1f); } }

	protected static void Click (Rect r)
	{
		Host.Click(r.center.x, r.center.y);
		Host.Step(2);
	}

	protected static void Tap (KeyCode key)
	{
		Input.SetKey(key, true);
		Host.Step(1);
		Input.SetKey(key, false);
		Host.Step(1);
	}

	protected static T Find<T> (string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
}
