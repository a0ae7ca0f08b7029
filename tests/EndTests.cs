using System.Linq;
using UnityEngine;
using Xunit;

public class EndTests
{
	static GameObject Player => Engine.Live.FirstOrDefault(o => o.name == "Player");
	static GUITexture Fade => Play.Find("Fade").GetComponent<GUITexture>();

	// A tree straight ahead ends the run.
	static void HitTree()
	{
		Vector3 p = Player.transform.position;
		Engine.Live.First(o => o.tag == "Tree" && o.GetComponent<Collider>().enabled).transform.position = new Vector3(p.x, 5.47f, p.z + 2);
		Play.Wait(0.3f);
	}

	[Fact]
	public void DeathHidesThePlayerThrowsTheBodyAndFadesToMissionFailed()
	{
		Play.Run();
		Vector3 fell = Player.transform.position;
		HitTree();
		Assert.Null(Player);
		Assert.True(Play.Printed("sound: deathSound"));
		Assert.DoesNotContain(Engine.Live, o => o.name == "runningSound");
		Assert.NotEqual(fell, Play.Find("deadBody(Clone)").transform.position);
		Assert.True(Play.Drawn("guitexture fade"));
		Assert.False(Play.Drawn("Mission Failed"));
		Play.Wait(3);
		Assert.True(Play.Printed("sound: dogEatingAudio"));
		Assert.True(Play.Drawn("Mission Failed"));
		Assert.Equal(0, PlayerPrefs.GetInt("startrunning"));
		Assert.False(Play.Drawn("label \"Distance : 0 m\" (labelStyle) at 20,20"));
	}

	[Fact]
	public void FadeSoundsTheDogsAtAlphaPointTwoAndFailsAtPointFour()
	{
		Play.Run();
		HitTree();
		float before = 0;
		while (!Engine.Live.Any(o => o.name == "dogEatingAudio"))
		{
			before = Fade.color.a;
			Engine.Step(1 / 30f);
		}
		Assert.True(before < 0.2f && Fade.color.a >= 0.2f);
		while (!GUI_Controller.missionfailed)
		{
			before = Fade.color.a;
			Engine.Step(1 / 30f);
		}
		Assert.True(before < 0.4f && Fade.color.a >= 0.4f);
	}

	[Fact]
	public void EdgeOfTheRunEndsItEvenDuringTheFadeIn()
	{
		Play.Launch("Menu");
		PlayerPrefs.SetInt("Movement", 1);
		Engine.Load("GamePlay");
		Play.Wait(0.1f);
		Play.Tap(500, 300);
		Assert.True(SceneFadeInOut.sceneStarting);
		Player.transform.position = new Vector3(39.6f, 1, 40);
		Play.Wait(4);
		Assert.True(Play.Drawn("Mission Failed"));
		Assert.NotNull(Player);
	}

	[Fact]
	public void SaveMeBringsThePlayerBackRunningThroughTheQuickFade()
	{
		Play.Run();
		HitTree();
		Play.Wait(3);
		Vector3 fell = Player?.transform.position ?? Play.Find("deadBody(Clone)").transform.position;
		Play.Tap(360, 500);
		Assert.NotNull(Player);
		Assert.False(GUI_Controller.missionfailed);
		Assert.True(GUI_Controller.savePlayerDeath);
		Play.Wait(0.5f);
		Assert.False(Play.Drawn("guitexture fade"));
		Assert.True(Play.Drawn("label \"Distance"));
		Assert.True(Player.transform.position.z > fell.z);
		HitTree();
		Assert.NotNull(Player);
		Play.Wait(3);
		Assert.False(GUI_Controller.savePlayerDeath);
		HitTree();
		Assert.Null(Player);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(100000)]
	public void MenuRecordsTheRunAndSkipsTheIntro(int highScore)
	{
		Play.Launch("Menu");
		PlayerPrefs.SetInt("Movement", 1);
		PlayerPrefs.SetInt("HighScore", highScore);
		PlayerPrefs.SetInt("TotalKills", 3);
		PlayerPrefs.SetInt("cash", 50);
		Engine.Load("GamePlay");
		Play.Wait(1.5f);
		Play.Tap(500, 300);
		Play.Wait(1);
		Vector3 p = Player.transform.position;
		Engine.Live.First(o => o.tag == "Dog").transform.position = new Vector3(p.x, 0, p.z + 30);
		Play.Tap(500, 300);
		HitTree();
		int distance = Controller.travelleddistance;
		Play.Wait(3);
		Play.Tap(650, 500);
		Assert.Equal(System.Math.Max(highScore, distance), PlayerPrefs.GetInt("HighScore"));
		Assert.Equal(4, PlayerPrefs.GetInt("TotalKills"));
		Assert.Equal(150, PlayerPrefs.GetInt("cash"));
		Assert.True(Play.Printed("scene: Menu"));
		Play.Wait(0.1f);
		Assert.True(Play.Drawn("label \"" + PlayerPrefs.GetInt("HighScore") + "\""));
		Assert.True(Play.Drawn("Highest Score"));
	}
}
