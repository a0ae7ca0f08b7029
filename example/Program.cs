// The start: does the host's part that Unity would do on the phone. It loads the game's first
// scene, builds each scene that the game loads (Scenes.cs), runs frames on the engine stand-in at
// 30 a second, feeds the typed input and prints what happens.
using System;
using System.Globalization;
using UnityEngine;

PlayerPrefs.file = "playerprefs.txt";
Engine.builder = Scenes.Build;
Engine.Load("Menu");
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
	string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (word.Length == 0) continue;
	switch (word[0])
	{
		case "tap" when word.Length == 3:
			Input.Tap(Number(word[1]), Number(word[2]));
			Frames(2);
			break;
		case "key" when word.Length == 2 && word[1] == "Escape":
			Input.Press(KeyCode.Escape);
			Frames(1);
			break;
		case "tilt" when word.Length == 2:
			Input.acceleration = new Vector3(Math.Clamp(Number(word[1]), -1, 1), 0, 0);
			break;
		case "wait" when word.Length == 2:
			Frames((int)Math.Round(Number(word[1]) * 30));
			break;
		case "gui":
			foreach (string item in Engine.drawn) Console.WriteLine("  " + item);
			break;
		case "objects":
			foreach (GameObject o in Engine.Live) Console.WriteLine($"  {o.name} [{o.tag}] at {o.transform.position}");
			break;
		case "quit":
			Engine.quit = true;
			break;
		default:
			Console.WriteLine("commands: tap X Y | key Escape | tilt X | wait S | gui | objects | quit");
			break;
	}
}

static float Number(string word) => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : 0;

static void Frames(int count)
{
	for (int i = 0; i < count && !Engine.quit; i++) Engine.Step(1 / 30f);
}
