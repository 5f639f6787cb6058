// The start: the host loads level 1 (scene 2), steps its frames with a few inputs (the intro's
// OK, a tap on fire) and prints what the game draws and logs.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	static void Show (string when)
	{
		Console.WriteLine("== " + when + " (t=" + Time.time.ToString("F2") + ", timeScale " + Time.timeScale + ", arrows " + FireButton.Playerhealth + ")");
		foreach (string d in GUI.drawn) Console.WriteLine("   " + d);
	}

	public static void Main ()
	{
		PlayerPrefs.path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "archery-example-prefs.txt");
		System.IO.File.Delete(PlayerPrefs.path);
		Scenes.Register();
		MainMenu.count = 1;
		Application.LoadLevel(2);
		Host.Step(2);
		Show("level 1 starts: the intro fades in");
		Host.Run(3f);
		Show("at 3 s time stops and OK shows");
		Rect ok = new Rect(Screen.width * 0.78f, Screen.height * 0.73f, Screen.width * 0.1f, Screen.width * 0.1f);
		Host.Click(ok.center.x, ok.center.y);
		Host.Step(1);
		Host.Run(2f);
		Show("after OK: the HUD; standing idle the archer draws the bow");
		Input.SetKey(KeyCode.T, true);
		Host.Step(1);
		Input.SetKey(KeyCode.T, false);
		Host.Run(1f);
		Show("a tap on fire releases the arrow");
		foreach (string l in Debug.logs.Where(l => !l.StartsWith("SliderValue")).Distinct().Take(20)) Console.WriteLine("   log: " + l);
	}
}
