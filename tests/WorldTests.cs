/*
 * These tests check world streaming through the TreeLoad statics and the Recycler. Instead of
 * running, they place the player directly and step single frames. StandAfter loads GamePlay
 * without the start tap, sets z to 30 plus the distance, and steps once so that the distance takes
 * effect.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
	static GameObject Player => Play.Find("Player");

	// The GamePlay scene with the player standing, moved on by a path of the given length.
	static void StandAfter(int distance)
	{
		Play.Launch("GamePlay");
		Play.Wait(0.1f);
		Player.transform.position = new Vector3(0, 1, 30 + distance);
		Engine.Step(1 / 30f);
	}

	static Vector3[] Positions(string tag) => Engine.Live.Where(o => o.tag == tag).Select(o => o.transform.position).ToArray();

	[Fact]
	public void DistanceTiersAndAnalyticsMilestones()
	{
		Play.Launch("Menu");
		Engine.Load("GamePlay");
		Play.Wait(0.1f);
		// Each pair is a distance past z 30 and the tier it must give: above 20 is tier 2, above
		// 80 tier 3, above 500 tier 4 and above 1000 tier 5.
		foreach (var (total, tier) in new[] { (20, 1), (21, 2), (80, 2), (81, 3), (500, 3), (501, 4), (1000, 4), (1001, 5) })
		{
			Player.transform.position = new Vector3(0, 1, 30 + total);
			Engine.Step(1 / 30f);
			Assert.Equal(tier, TreeLoad.prefabno);
		}
		// Each milestone is logged exactly once.
		Assert.Single(Engine.printed, l => l.StartsWith("analytics: Achievement500m"));
		Assert.Single(Engine.printed, l => l.StartsWith("analytics: Achievement1000m"));
	}

	[Fact]
	public void EachLoadTypePlacesItsGroupOnceThenAlternatesTheGrassSets()
	{
		StandAfter(30);
		GameObject[] grass = Engine.Live.Where(o => o.name == "Grass1(Clone)").Take(2).ToArray();
		Vector3[] before = Positions("Tree");
		// At z 60 the first grass set is expected at 60 + 33 = 93.
		float ahead = Player.transform.position.z + 18 + 15;
		TreeLoad.loadtree = true;
		Engine.Step(1 / 30f);
		Vector3[] trees = Positions("Tree");
		// The first load moves the 16 pooled trees. Only the first grass set is placed, and the
		// flag clears.
		Assert.Equal(16, trees.Zip(before).Count(p => p.First.z != p.Second.z));
		Assert.Equal(ahead, grass[0].transform.position.z, 1);
		Assert.Equal(0, grass[1].transform.position.z);
		Assert.False(TreeLoad.loadtree);
		// Later loads leave the trees in place and alternate the grass sets, each 33 ahead of the
		// player.
		foreach (int set in new[] { 1, 0 })
		{
			Player.transform.position += new Vector3(0, 0, 10);
			TreeLoad.loadtree = true;
			Engine.Step(1 / 30f);
			Assert.Equal(trees, Positions("Tree"));
			Assert.Equal(Player.transform.position.z + 33, grass[set].transform.position.z, 1);
		}
		Player.transform.position = new Vector3(0, 1, 150);
		// Stepping first lets the tier update to 3 at distance 120. The load then places 16 dogs
		// beyond z 170.
		Engine.Step(1 / 30f);
		TreeLoad.loadtree = true;
		Engine.Step(1 / 30f);
		Assert.Equal(16, Positions("Dog").Count(p => p.z > 150 + 20));
		Assert.Equal(150 + 33, grass[0].transform.position.z, 1);
	}

	[Theory]
	[InlineData("Dog", 100, true)]
	[InlineData("Dog", 30, false)]
	[InlineData("Dog", 1200, true)]
	[InlineData("Tree", 30, true)]
	[InlineData("Tree", 100, false)]
	[InlineData("maleZombie", 600, true)]
	[InlineData("maleZombie", 100, false)]
	public void RecyclerMovesWhatPassesAheadInItsTiers(string tag, int distance, bool moved)
	{
		StandAfter(distance);
		Vector3 recycler = Play.Find("Recycler").transform.position;
		GameObject passing = Engine.Live.First(o => o.tag == tag);
		passing.transform.position = new Vector3(recycler.x, tag == "Tree" ? 5.47f : 0, recycler.z);
		Engine.Step(1 / 30f);
		// An object counts as moved when it lands at least 35 past the Recycler. Dogs move at
		// distances 100 and 1200 but not 30, trees at 30 but not 100, and zombies at 600 but not
		// 100.
		Assert.Equal(moved, passing.transform.position.z >= recycler.z + 35);
	}

	[Fact]
	public void RecyclerPutsTreesRightThenLeftInTheLastTier()
	{
		StandAfter(1200);
		Vector3 recycler = Play.Find("Recycler").transform.position;
		foreach (var (low, high) in new[] { (2f, 35f), (-30f, 0f), (2f, 35f) })
		{
			// Trees picked in turn at distance 1200 land right of the Recycler, then left, then
			// right again.
			GameObject tree = Engine.Live.First(o => o.tag == "Tree" && o.transform.position.z < recycler.z + 30);
			tree.transform.position = new Vector3(recycler.x, 5.47f, recycler.z);
			Engine.Step(1 / 30f);
			Engine.Step(1 / 30f);
			Assert.InRange(tree.transform.position.x - recycler.x, low, high);
		}
	}

	[Fact]
	public void FogClearsItselfAfterFourSeconds()
	{
		StandAfter(10);
		TreeLoad.loadtree = true;
		Play.Wait(3.9f);
		int fogs = Engine.Live.Count(o => o.name == "fog(Clone)");
		Play.Wait(0.2f);
		// Waiting past four seconds after a load removes two fogs.
		Assert.Equal(fogs - 2, Engine.Live.Count(o => o.name == "fog(Clone)"));
	}
}
