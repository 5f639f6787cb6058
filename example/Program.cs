// The start: the host loads the main menu, goes into level 1 by clicks (hunt, level 1, enter),
// steps its frames with a few inputs (the intro's OK, taps on fire while the archer turns to a
// stag) and prints what the game draws and logs.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	static void Show (string when)
	{
		Console.WriteLine("== " + when + " (t=" + Time.time.ToString("F2") + ", timeScale " + Time.timeScale + ", arrows " + FireButton.Playerhealth + ", stags dead " + FireButton.noOfDeath + ")");
		foreach (string d in GUI.drawn) Console.WriteLine("   " + d);
	}

	static void Click (Rect r)
	{
		Host.Click(r.center.x, r.center.y);
		Host.Step(2);
	}

	static void Tap (KeyCode key)
	{
		Input.SetKey(key, true);
		Host.Step(1);
		Input.SetKey(key, false);
		Host.Step(1);
	}

	// Standing idle the archer draws and holds at full draw; the player turns to the stag and
	// taps fire.
	static void Shoot (string stag)
	{
		Animation archer = GameObject.Find("ArcherPlayer").animation;
		for (int i = 0; i < 600 && !(archer.IsPlaying("shoot") && archer["shoot"].speed == 0); i++) Host.Step(1);
		Scenes.Aim(GameObject.Find(stag).transform);
		Host.Step(1);
		Tap(KeyCode.T);
		Host.Run(1.1f);
		Console.WriteLine("   shot at " + stag + ": hit " + (FireButton.hit.collider != null ? FireButton.hit.collider.name : "nothing") + ", stags dead " + FireButton.noOfDeath);
	}

	public static void Main ()
	{
		PlayerPrefs.path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "archery-example-prefs.txt");
		System.IO.File.Delete(PlayerPrefs.path);
		PlayerPrefs.SetString("MusicOn", "True");
		Scenes.Register();
		Application.LoadLevel(0);
		Host.Run(4.3f);
		Show("the main menu: the hunt button blinks from 4.2 s");
		// The live background plays out: the enemy archer shoots the menu's stags until the last.
		while (!MenuArcherEnemyAI.lockVar) Host.Step(1);
		Host.Run(3f);
		Console.WriteLine("   menu background: " + string.Join(", ", Debug.logs.Where(l => l.StartsWith("StagPrefab")).Distinct()) + " hit; archer locked " + MenuArcherEnemyAI.lockVar);
		MainMenu menu = GameObject.Find("MainMenu").GetComponent<MainMenu>();
		Click(menu.rectHuntNormal);
		Show("hunt opens the level list (levels 2 to 5 locked)");
		Click(new Rect(Screen.width * 0.05f, Screen.height * 0.3f, Screen.width * 0.16f, Screen.width * 0.16f));
		Click(menu.rectEnterNormal);
		Show("level 1 chosen, enter loads scene " + Application.loadedLevel + ": the intro fades in");
		Host.Run(3.1f);
		Show("at 3 s time stops and OK shows");
		Click(new Rect(Screen.width * 0.78f, Screen.height * 0.73f, Screen.width * 0.1f, Screen.width * 0.1f));
		Host.Run(1f);
		Show("after OK: the HUD");
		Shoot("StagPrefab2(Clone)");
		Shoot("StagPrefab2(Clone)");
		Shoot("StagPrefab4(Clone)");
		Shoot("StagPrefab4(Clone)");
		Show("two stags dead: the arrow bar shows what is left");
		Host.Run(5f);
		Show("5 s later the mission is complete");
		Console.WriteLine("   ads: " + string.Join(", ", AdsManager.calls.Where(c => c != "HideBanner" && c != "ShowBanner")));
		Console.WriteLine("   sounds: " + string.Join(", ", AudioSource.played.Distinct()));
		foreach (string l in Debug.logs.Where(l => !l.StartsWith("SliderValue") && !l.StartsWith("1111") && !l.StartsWith("2222") && !l.StartsWith("4444")).Distinct().Take(20)) Console.WriteLine("   log: " + l);
	}
}
