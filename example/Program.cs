// The start: the host loads level 1 (scene 2), steps its frames with a few inputs (the intro's
// OK, taps on fire while the archer turns to a stag) and prints what the game draws and logs.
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
		while (!(archer.IsPlaying("shoot") && archer["shoot"].speed == 0)) Host.Step(1);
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
		MainMenu.count = 1;
		Application.LoadLevel(2);
		Host.Step(2);
		Show("level 1 starts: the intro fades in");
		Host.Run(3f);
		Show("at 3 s time stops and OK shows");
		Rect ok = new Rect(Screen.width * 0.78f, Screen.height * 0.73f, Screen.width * 0.1f, Screen.width * 0.1f);
		Host.Click(ok.center.x, ok.center.y);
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
