using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static Transform Camera => Play.Find("Main Camera").transform;

	[Fact]
	public void IntroFliesThroughTellingTheStoryThenShowsTheMenu()
	{
		Play.Launch("Menu");
		Play.Wait(1);
		Assert.True(Play.Drawn("label \"Your Jungle"));
		Assert.False(Play.Drawn("Highest Score"));
		Assert.True(Play.Find("point2dog1").activeSelf);
		Play.Wait(60);
		Assert.False(Play.Drawn("label \"Your Jungle"));
		Assert.True(Play.Drawn("Highest Score"));
		Assert.Equal(0, Vector3.Distance(Camera.position, Play.Find("point1").transform.position), 3);
		Assert.DoesNotContain(Engine.Live, o => o.name.StartsWith("point4zombie"));
	}

	[Fact]
	public void TapSkipsTheIntro()
	{
		Play.Launch("Menu");
		Play.Wait(1);
		Play.Tap(900, 100);
		Assert.True(Play.Drawn("Highest Score"));
		Assert.False(Play.Drawn("label \"Your Jungle"));
		Assert.DoesNotContain(Engine.Live, o => o.name.StartsWith("point2dog"));
	}

	[Fact]
	public void MenuShowsTheRecordAndItsButtonsWork()
	{
		Play.Launch("Menu");
		PlayerPrefs.SetInt("cash", 1500);
		PlayerPrefs.SetInt("HighScore", 321);
		PlayerPrefs.SetInt("TotalKills", 7);
		Play.Tap(900, 100);
		Assert.True(Play.Drawn("label \"1500\""));
		Assert.True(Play.Drawn("label \"321\""));
		Assert.True(Play.Drawn("label \"7\""));
		Assert.True(Play.Printed("ads: banner 1"));
		Play.Tap(60, 590);
		Assert.Equal("open url: ", Engine.printed.Last());
		Play.Tap(60, 700);
		Assert.StartsWith("open url: https://", Engine.printed.Last());
		Play.Tap(60, 470);
		Play.Wait(0.5f);
		Assert.Equal("scene: Settings", Engine.printed.Last());
	}

	[Fact]
	public void PlayButtonTouchGoesToTheShop()
	{
		Play.Launch("Menu");
		Play.Tap(900, 100);
		Play.Tap(512, 650);
		Assert.True(Play.Printed("sound: btnaudio"));
		Play.Wait(0.5f);
		Assert.Equal("scene: Shop", Engine.printed[^3]);
	}

	[Fact]
	public void BackKeyOpensTheExitDialog()
	{
		Play.Launch("Menu");
		Play.Tap(900, 100);
		Input.Press(KeyCode.Escape);
		Play.Wait(0.1f);
		Assert.True(Play.Drawn("(yesstyle)"));
		Assert.False(Play.Drawn("guitexture play"));
		Play.Tap(170, 220);
		Assert.False(Play.Drawn("(yesstyle)"));
		Assert.True(Play.Drawn("guitexture play"));
		Input.Press(KeyCode.Escape);
		Play.Wait(0.1f);
		Play.Tap(300, 500);
		Assert.Equal("open url: ", Engine.printed.Last());
		Assert.False(Engine.quit);
		Play.Tap(650, 500);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void MenuDogsWalkTheirWaypointLoops()
	{
		Play.Launch("Menu");
		// The targets each dog comes near, in order: a wait left over from one stop must not send
		// it back to a target it has left.
		var visits = new[] { "", "" };
		for (int f = 0; f < 30 * 60; f++)
		{
			Engine.Step(1 / 30f);
			foreach (var (i, dog) in new[] { (0, "dogOne"), (1, "dogRunAttack") })
				for (int t = 1; t <= 4; t++)
					if (Vector3.Distance(Play.Find(dog).transform.position, Play.Find($"{dog} target{t}").transform.position) < 3 && !visits[i].EndsWith(t.ToString()))
						visits[i] += t;
		}
		Assert.All(visits, v => Assert.StartsWith("1234123412", v));
	}

	[Fact]
	public void SettingsSavesTheControlAndBackSkipsTheIntro()
	{
		Play.Launch("Settings");
		Play.Tap(300, 300);
		Assert.Equal(1, PlayerPrefs.GetInt("Movement"));
		Play.Tap(700, 300);
		Assert.Equal(2, PlayerPrefs.GetInt("Movement"));
		Assert.True(Play.Drawn("(rotateSelected)"));
		Play.Tap(100, 720);
		Play.Wait(1.1f);
		Assert.True(Play.Printed("scene: Menu"));
		Play.Wait(0.1f);
		Assert.True(Play.Drawn("Highest Score"));
	}

	[Fact]
	public void SettingsStartGoesToTheRun()
	{
		Play.Launch("Settings");
		Play.Tap(300, 300);
		Play.Tap(900, 720);
		Play.Wait(1.1f);
		Assert.True(Play.Printed("scene: GamePlay"));
	}
}
