using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the scenes as the start builds them: a fresh launch, frames, taps.</summary>
static class Play
{
	// A new launch: empty prefs, the static flags as a new process has them, repeatable draws.
	public static void Launch(string scene, int seed = 1)
	{
		PlayerPrefs.file = null;
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(seed);
		Input.acceleration = Vector3.zero;
		Shop_Controller.shopLevel = GUI_Controller.gameplayLevel = Setting_Controller.settingLevel = false;
		Engine.quit = false;
		Engine.builder = Scenes.Build;
		Engine.printed.Clear();
		Engine.Load(scene);
	}

	// GamePlay with tilt chosen, past the fade-in and the tap to play.
	public static void Run(int seed = 1)
	{
		Launch("Menu", seed);
		PlayerPrefs.SetInt("Movement", 1);
		Engine.Load("GamePlay");
		Wait(1.5f);
		Tap(500, 300);
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < seconds * 30; i++) Engine.Step(1 / 30f);
	}

	public static void Tap(float x, float y)
	{
		Input.Tap(x, y);
		Wait(2 / 30f);
	}

	public static GameObject Find(string name) => Engine.Live.First(o => o.name == name);
	public static bool Drawn(string text) => Engine.drawn.Any(d => d.Contains(text));
	public static bool Printed(string text) => Engine.printed.Any(d => d.Contains(text));
}
