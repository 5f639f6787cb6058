using System.Linq;
using UnityEngine;
using Xunit;

public class HuntingTests : Play
{
	// Standing idle, the archer draws until the shot pauses at full draw.
	static void FullDraw ()
	{
		for (int i = 0; i < 600 && FireButton.SS4Cam != 0; i++) Host.Step(1);
		Assert.Equal(0, FireButton.SS4Cam);
	}

	static void Shoot (Transform target = null)
	{
		FullDraw();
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
		Assert.Equal(hand.position, str.transform.position);
		Assert.Equal("Bip01 R Hand", arrow.parent.name);
		Host.Run(0.5f);
		Assert.Equal(0, FireButton.SS4Cam);
		Assert.Equal(12, FireButton.Playerhealth);
		Tap(KeyCode.T);
		Assert.Equal(11, FireButton.Playerhealth);
		Assert.Null(arrow.parent);
		Vector3 at = arrow.position;
		Host.Step(10);
		Assert.True((arrow.position - at).magnitude > 5);
	}

	[Fact]
	public void EmptyQuiverRefillsAfterLastArrow ()
	{
		StartLevel(1);
		for (int i = 0; i < 12; i++) Shoot();
		Assert.Equal("", string.Join("\n", Debug.logs.Where(l => l.StartsWith("Exception")).Distinct()));
		Assert.All(Enumerable.Range(0, 12), i => Assert.Equal("quiver", GameObject.Find("arrow" + i).transform.parent.name));
	}
}
