using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	[Fact]
	public void LevelStartsWithIntroThenHudAfterOk ()
	{
		MainMenu.count = 1;
		Application.LoadLevel(2);
		Host.Step(2);
		Assert.Equal(12, FireButton.Playerhealth);
		Assert.False(Find<GameController>("GameController").isGUI);
		Host.Run(3f);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains(GUI.drawn, d => d.StartsWith("Button style10"));
		Click(new Rect(Screen.width * 0.78f, Screen.height * 0.73f, Screen.width * 0.1f, Screen.width * 0.1f));
		Host.Step(1);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Find<GameController>("GameController").isGUI);
		Assert.Contains("Texture twelve (1152, 12, 128, 240)", GUI.drawn);
	}
}
