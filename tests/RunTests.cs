/*
 * These tests play the GamePlay scene through the Play helpers. Each test starts from a fresh
 * launch, advances frames, and then checks three things: the objects in Engine.Live, the text in
 * Engine.drawn and the lines in Engine.printed. Ahead moves the first object with a tag into the
 * player's path. Player returns null once the player object is gone, which is how a test sees that
 * a run has ended.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests
{
	/// <summary>
	/// FirstOrDefault lets a test assert null after a death, where Play.Find would throw.
	/// </summary>
	static GameObject Player => Engine.Live.FirstOrDefault(o => o.name == "Player");
	static GameObject FirstWithTag(string tag) => Engine.Live.First(o => o.tag == tag);

	// Puts an object straight ahead of the player, as the loads and recycling do.
	static GameObject Ahead(string tag, float distance)
	{
		GameObject o = FirstWithTag(tag);
		Vector3 p = Player.transform.position;
		// Trees sit at a height of 5.47 and every other tag at 0. The object keeps the player's x,
		// so it lies in the player's path.
		o.transform.position = new Vector3(p.x, tag == "Tree" ? 5.47f : 0, p.z + distance);
		return o;
	}

	[Fact]
	public void StartScreenTypesLoopsWalksThenTheTapStartsTheRun()
	{
		Play.Launch("Menu");
		PlayerPrefs.SetInt("Movement", 1);
		Engine.Load("GamePlay");
		// The dog's position is taken before waiting so the test can show that it moved more than
		// one unit.
		Vector3 dog = Play.Find("startDog").transform.position;
		Play.Wait(2);
		Assert.True(Play.Drawn("label \"We need to get on"));
		Assert.True(Play.Find("Start").GetComponent<Animation>().isPlaying);
		Assert.True(Vector3.Distance(dog, Play.Find("startDog").transform.position) > 1);
		// Until the tap the player stays at its start z of 30, checked to one decimal place.
		Assert.Equal(30, Player.transform.position.z, 1);
		Play.Tap(500, 300);
		Play.Wait(0.1f);
		Assert.DoesNotContain(Engine.Live, o => o.name == "Start");
		Assert.True(Play.Find("Play").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("startrunning"));
		Play.Wait(2);
		// The interstitial line appears within two seconds of the run starting.
		Assert.True(Play.Printed("ads: interstitial shown"));
	}

	[Fact]
	public void PlayerRunsSwaysAndTiltSteers()
	{
		Play.Run();
		Play.Wait(1);
		// A second is 30 steps, and z rounds to 38, about 8 units per second from 30. The distance
		// counter reads between 7 and 8.
		Assert.Equal(38, Player.transform.position.z, 0);
		Assert.InRange(Controller.travelleddistance, 7, 8);
		// The label prints the value exactly as Controller.travelleddistance holds it.
		Assert.True(Play.Drawn("Distance : " + Controller.travelleddistance + " m"));
		Assert.True(Play.Find("runningSound").activeSelf);
		Assert.True(Play.Find("Main Camera").GetComponent<Animation>().isPlaying);
		// Tilting to x -0.5 for half a second shifts the player to about x -2.
		Input.acceleration = new Vector3(-0.5f, 0, 0);
		Play.Wait(0.5f);
		Assert.Equal(-2, Player.transform.position.x, 0);
	}

	[Fact]
	public void RotateControlTurnsTheHeading()
	{
		Play.Run();
		// The control switches to rotation mid-run. With full tilt for half a second, forward.x
		// reaches 0.71, a heading about 45 degrees off +z.
		PlayerPrefs.SetInt("Movement", 2);
		Input.acceleration = new Vector3(1, 0, 0);
		Play.Wait(0.5f);
		Assert.Equal(0.71, Player.transform.forward.x, 2);
	}

	[Fact]
	public void WorldStreamsAheadAndRecyclesBehind()
	{
		Play.Run();
		// When the run starts, the first tree cluster is the eight trees at x -20.
		Assert.Equal(8, Engine.Live.Count(o => o.tag == "Tree" && o.transform.position.x == -20));
		Play.Wait(3.6f);
		float z = Player.transform.position.z;
		// The 16 pooled trees placed by the first tree load, and the first cluster's 8 recycled ahead.
		Assert.Equal(24, Engine.Live.Count(o => o.tag == "Tree" && o.transform.position.z > z + 15));
		Assert.True(Play.Find("GrassLoader(Clone)").transform.position.z > z);
		Assert.Contains(Engine.Live, o => o.name == "fog(Clone)");
		// After 3.6 seconds none are left at x -20 because that cluster has been moved ahead.
		Assert.Equal(0, Engine.Live.Count(o => o.tag == "Tree" && o.transform.position.x == -20));
		Play.Wait(4.1f);
		Assert.DoesNotContain(Engine.Live, o => o.name == "fog(Clone)" && o.transform.position.z < z);
	}

	[Theory]
	[InlineData("Dog")]
	[InlineData("maleZombie")]
	public void EnemiesRunAtThePlayerAndABiteEndsTheRun(string tag)
	{
		Play.Run();
		// At 14 units ahead, the enemy closes in and reaches the player within 1.5 seconds.
		GameObject enemy = Ahead(tag, 14);
		float start = enemy.transform.position.z;
		Play.Wait(1.5f);
		Assert.True(enemy.transform.position.z < start);
		Assert.Null(Player);
		// The same sound line is expected for both tags.
		Assert.True(Play.Printed("sound: dogsound"));
		Assert.Single(Engine.Live, o => o.name == "blood(Clone)");
		Play.Wait(3);
		Assert.True(Play.Drawn("Mission Failed"));
		Assert.True(Play.Drawn("The dogs and zombies got you."));
	}

	[Fact]
	public void ShootingKillsCountsAndRespawnsAhead()
	{
		Play.Run();
		// A tap with nothing in front leaves the kill count at 0.
		Play.Tap(500, 300);
		Assert.Equal(0, GUI_Controller.KilledAnimals);
		GameObject dog = Ahead("Dog", 30);
		string name = dog.name;
		Play.Tap(500, 300);
		Play.Wait(0.1f);
		Assert.Equal(1, GUI_Controller.KilledAnimals);
		Assert.True(Play.Drawn("Kills : 1"));
		Play.Wait(2);
		// A killed dog is renamed and reappears 55 to 80 units ahead. The later check confirms the
		// kill was counted once.
		Assert.NotEqual(name, dog.name);
		Assert.InRange(dog.transform.position.z - Player.transform.position.z, 55, 80);
		Play.Wait(0.5f);
		Assert.Equal(1, GUI_Controller.KilledAnimals);
	}

	[Fact]
	public void EquippedGunIsTheOneCarried()
	{
		Play.Launch("Menu");
		PlayerPrefs.SetInt("weapon", 3);
		Engine.Load("GamePlay");
		Play.Wait(0.1f);
		// With weapon 3 saved, the rifle is the only child of the player besides the camera and
		// the Recycler.
		Assert.Equal(new[] { "rifle" }, Engine.Live.Where(o => o.transform.parent == Player.transform && o.name != "Main Camera" && o.name != "Recycler").Select(o => o.name));
	}

	[Fact]
	public void TreeKillsUnlessAProtectiveItemIsSpent()
	{
		Play.Launch("Menu");
		PlayerPrefs.SetInt("Movement", 1);
		// An access_ value of "1" stands for one protective item.
		PlayerPrefs.SetString("access_", "1");
		Engine.Load("GamePlay");
		Play.Wait(1.5f);
		Play.Tap(500, 300);
		// The first hit plays the collision animation for under 0.75 seconds, spends the item and
		// resets safeCollision. The running sound resumes and the player survives.
		Ahead("Tree", 2);
		Play.Wait(0.25f);
		Assert.True(camAnimation.collisionanimation);
		Play.Wait(0.5f);
		Assert.False(camAnimation.collisionanimation);
		Assert.Equal("", PlayerPrefs.GetString("access_"));
		Assert.Equal(0, GUI_Controller.safeCollision);
		Assert.True(Play.Printed("sound: runningSound"));
		Assert.NotNull(Player);
		// With no item left, the second tree ends the run and sets treeCollision.
		Ahead("Tree", 4);
		Play.Wait(1);
		Assert.Null(Player);
		Assert.True(GUI_Controller.treeCollision);
		Play.Wait(3);
		Assert.True(Play.Drawn("You ran into a tree."));
	}
}
