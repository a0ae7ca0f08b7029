// The host's part that Unity's scene files would do: for each scene that the game loads by name,
// the objects with the game's own scripts, their public fields wired, and the prefabs that the
// scripts instantiate. Textures, clips and styles are blank placeholders named after their fields.
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Engine.Load calls Build through Engine.builder while it is loading, then wakes every live root
/// object that Build made. Each scene's objects must therefore be complete when its method returns.
/// </summary>
public static class Scenes
{
	public static void Build(string scene)
	{
		switch (scene)
		{
			case "Menu": Menu(); break;
			case "Settings": Add<Setting_Controller>(Sounding("Settings")); break;
			case "Shop": Shop(); break;
			case "WeaponShop": WeaponShop(); break;
			case "AccessShop": Add<Access_Shop>(Sounding("AccessShop")); break;
			case "GamePlay": GamePlay(); break;
			// An unknown name throws out of Engine.Load. Any name that a script passes to
			// Application.LoadLevel needs a case here.
			default: throw new ArgumentException("no scene named " + scene);
		}
	}

	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
	{
		var go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		go.transform.SetParent(parent?.transform);
		return go;
	}

	/// <summary>
	/// Besides adding the component, this fills each public instance field that is still null after
	/// construction. A GUIStyle gets a style named after the field, and a Texture-derived or
	/// AudioClip field gets a blank of the field's own type. Arrays, value types and fields set by
	/// an initializer are left alone.
	/// </summary>
	static T Add<T>(GameObject go) where T : Component, new()
	{
		T c = go.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.GetValue(c) != null) continue;
			if (f.FieldType == typeof(GUIStyle)) f.SetValue(c, new GUIStyle { name = f.Name });
			else if (typeof(Texture).IsAssignableFrom(f.FieldType) || f.FieldType == typeof(AudioClip))
			{
				// The field's declared type must have a public parameterless constructor, or this
				// throws during the scene build.
				var blank = (UnityEngine.Object)Activator.CreateInstance(f.FieldType);
				blank.name = f.Name;
				f.SetValue(c, blank);
			}
		}
		return c;
	}

	/// <summary>
	/// This is for scripts that call GetComponent&lt;AudioSource&gt;().PlayOneShot on their own
	/// object. The source's clip is the blank that Add names "clip".
	/// </summary>
	static GameObject Sounding(string name)
	{
		GameObject go = Obj(name);
		Add<AudioSource>(go);
		return go;
	}

	// A sound that plays as its object is set active.
	static GameObject Sound(string name)
	{
		GameObject go = Obj(name);
		AudioSource a = Add<AudioSource>(go);
		a.clip = new AudioClip { name = name };
		a.playOnAwake = true;
		// Starting inactive keeps the sound from playing at load. When a script sets the object
		// active, Engine.Activate sees playOnAwake and plays the clip.
		go.SetActive(false);
		return go;
	}

	static Collider Box(GameObject go, Vector3 size, Vector3 center, bool trigger)
	{
		// Add gives the default 1×1×1 size, which is then replaced. Center and size are in the
		// object's own space, and Collider.Bounds turns them into the world box.
		Collider c = Add<Collider>(go);
		c.size = size;
		c.center = center;
		c.isTrigger = trigger;
		return c;
	}

	// A full-screen or pixel-placed GUITexture at a viewport position.
	static GUITexture Overlay(string name, float x, float y, Rect inset, Texture texture)
	{
		GameObject go = Obj(name, x, y);
		// With zero scale, pixelInset alone gives the texture's size. Shop's background sets the
		// scale back to 1.
		go.transform.localScale = Vector3.zero;
		GUITexture t = Add<GUITexture>(go);
		t.pixelInset = inset;
		t.texture = texture;
		return t;
	}

	/// <summary>
	/// The name is what Engine.Step prints in drawn for each GUITexture.
	/// </summary>
	static Texture Blank(string name) => new Texture { name = name };

	static void Menu()
	{
		// Terrain.activeTerrain returns the first enabled Terrain among the live objects.
		Add<Terrain>(Obj("Terrain"));
		GameObject cam = Sounding("Main Camera");
		cam.transform.position = new Vector3(0, 3, -30);
		Menu_Animation intro = Add<Menu_Animation>(cam);
		intro.point1 = Obj("point1", 0, 3, -20).transform;
		intro.point2 = Obj("point2", 10, 3, -5).transform;
		intro.point3 = Obj("point3", 0, 3, 10).transform;
		intro.point4 = Obj("point4", -10, 3, 25).transform;
		intro.point5 = Obj("point5", 0, 3, 35).transform;
		intro.point2dog1 = Obj("point2dog1", 14, 0, 0);
		intro.point2dog2 = Obj("point2dog2", 16, 0, 2);
		intro.point3dog1 = Obj("point3dog1", 3, 0, 16);
		intro.point3dog2 = Obj("point3dog2", -2, 0, 17);
		intro.point3dog3 = Obj("point3dog3", 0, 0, 19);
		intro.point4zombie1 = Obj("point4zombie1", -14, 0, 30);
		intro.point4zombie2 = Obj("point4zombie2", -12, 0, 32);
		intro.point4zombie3 = Obj("point4zombie3", -8, 0, 31);
		intro.point4zombie4 = Obj("point4zombie4", -6, 0, 33);
		Menu_script menu = Add<Menu_script>(cam);
		menu.playbuttonTexture = new[] { Blank("play"), Blank("playPressed") };
		// The inset is centered on the viewport point. At 1024×768 the button spans x 402 to 622
		// around x 512.
		menu.playbutton = Overlay("playbtn", 0.5f, 0.15f, new Rect(-110, -50, 220, 100), menu.playbuttonTexture[0]);
		menu.playbtn = menu.playbutton.gameObject;

		GameObject walker = Obj("dogOne", -6, 0, 0);
		Add<Animation>(walker);
		DogMenu_One one = Add<DogMenu_One>(walker);
		one.starttarget = Obj("dogOne target1", -6, 0, 6).transform;
		one.target2 = Obj("dogOne target2", 0, 0, 10).transform;
		one.target3 = Obj("dogOne target3", 6, 0, 6).transform;
		one.target4 = Obj("dogOne target4", 0, 0, 0).transform;
		GameObject runner = Obj("dogRunAttack", 6, 0, 20);
		Add<Animation>(runner);
		DogMenu_RunAttack run = Add<DogMenu_RunAttack>(runner);
		run.starttarget = Obj("dogRunAttack target1", 6, 0, 26).transform;
		run.target2 = Obj("dogRunAttack target2", 12, 0, 30).transform;
		run.target3 = Obj("dogRunAttack target3", 18, 0, 26).transform;
		run.target4 = Obj("dogRunAttack target4", 12, 0, 20).transform;
	}

	static void Shop()
	{
		GameObject shop = Sounding("Shop");
		// The clip is assigned before Add<Shop_Controller>, so it is in place when that script
		// first runs.
		shop.GetComponent<AudioSource>().clip = new AudioClip { name = "shopMusic" };
		Add<Shop_Controller>(shop);
		GUITexture bg = Overlay("Background", 0.5f, 0.5f, default, null);
		bg.transform.localScale = new Vector3(1, 1, 1);
		shop_BG swap = Add<shop_BG>(bg.gameObject);
		swap.bg = bg;
		swap.bgtexture = new[] { Blank("giftBackground"), Blank("background") };
	}

	static void WeaponShop()
	{
		Weapon_Shop shop = Add<Weapon_Shop>(Sounding("WeaponShop"));
		shop.singlepistol = Obj("singlepistol", 0, 1, 5);
		shop.doublepistol = Obj("doublepistol", 0, 1, 5);
		shop.rifle = Obj("rifle", 0, 1, 5);
		shop.minigun = Obj("minigun", 0, 1, 5);
		// All four guns share one spot; each gets its own Weapon_Rotation.
		foreach (GameObject gun in new[] { shop.singlepistol, shop.doublepistol, shop.rifle, shop.minigun })
			Add<Weapon_Rotation>(gun);
	}

	static void GamePlay()
	{
		GUITexture fade = Overlay("Fade", 0, 0, default, Blank("fade"));
		fade.color = Color.black;
		Add<SceneFadeInOut>(fade.gameObject).dogEatingAudio = Sound("dogEatingAudio");

		// The player starts ahead of the world origin, where TreeLoad keeps its pool.
		GameObject player = Obj("Player", 0, 1, 30);
		player.tag = "Player";
		CharacterController body = Add<CharacterController>(player);
		body.size = new Vector3(1, 2, 1);
		Add<Controller>(player);
		Add<Player_Controller>(player);
		PlayerDeath death = Add<PlayerDeath>(player);
		// Engine.Prefab takes this object out of the scene, so only Instantiate brings a copy into
		// play. The Rigidbody and DeadBodyScript added next belong to the prefab.
		death.deadBodyPrefab = Prefab("deadBody", "Untagged");
		Add<Rigidbody>(death.deadBodyPrefab);
		Add<DeadBodyScript>(death.deadBodyPrefab);
		death.deathSound = Sound("deathSound");
		death.runningSound = Sound("runningSound");
		Weapon weapon = Add<Weapon>(player);
		// These are all children of the player at the same point. Weapon.Start keeps only the one
		// that matches PlayerPrefs "weapon" active.
		weapon.singlepistol = Obj("singlepistol", 0.3f, 1.2f, 30.5f, player);
		weapon.doublepistol = Obj("doublepistol", 0.3f, 1.2f, 30.5f, player);
		weapon.rifle = Obj("rifle", 0.3f, 1.2f, 30.5f, player);
		weapon.minigun = Obj("minigun", 0.3f, 1.2f, 30.5f, player);
		camAnimation sway = Add<camAnimation>(player);
		sway.playerController = body;
		sway.anim = Add<Animation>(Obj("Main Camera", 0, 1.8f, 30, player));
		// The same sound object is shared by PlayerDeath and camAnimation.
		sway.runningSound = death.runningSound;
		GameObject recycler = Obj("Recycler", 0, 1, 20, player);
		// The recycler is a trigger 80 wide and 2 deep, 10 units behind the player's start.
		// Physics.Raycast skips triggers, so it never stops a shot.
		Box(recycler, new Vector3(80, 20, 2), Vector3.zero, true);
		Add<Destroy_OnCollision>(recycler).player = player.transform;

		GameObject blood = Prefab("blood", "Untagged");
		Add<Destroy>(blood);
		GameObject fog = Prefab("fog", "Untagged");
		Add<Destroy>(fog);
		GameObject bush = Prefab("Bush", "Untagged");
		Add<Destroy>(bush);
		GameObject grass1 = Prefab("Grass1", "Untagged"), grass2 = Prefab("Grass2", "Untagged");
		GameObject loader = Prefab("GrassLoader", "Untagged");
		Box(loader, new Vector3(200, 10, 2), new Vector3(0, 5, 0), true);
		Add<GrassLoading>(loader);
		GameObject[] trees = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Trees stand on their side in the model: Euler(90, 180, 0) turns the box's z upright.
			trees[i] = Prefab("tree" + (i + 1), "Tree");
			Box(trees[i], new Vector3(1.5f, 1.5f, 11), Vector3.zero, true);
			Add<TreeCollider>(trees[i]);
		}
		GameObject dog = Prefab("dog", "Dog");
		// The solid box lets Weapon's ray hit the dog. Its center at 0.75 puts the bottom at the
		// object's y. Weapon's ray starts inside the player's own box, which Raycast skips because
		// the near distance there is negative.
		Box(dog, new Vector3(1, 1.5f, 2), new Vector3(0, 0.75f, 0), false);
		Add<Animation>(dog);
		Add<AudioSource>(dog);
		Add<Zombie_Dog>(dog).blood = blood;
		Add<Renderer>(Obj("zombie_dog_low", 0, 0, 0, dog));
		Obj("Bip01", 0, 0, 0, dog);
		GameObject zombie = Prefab("maleZombie", "maleZombie");
		// The 2-high box centered 1 up rests on the object's y, like the dog's.
		Box(zombie, new Vector3(1, 2, 1), new Vector3(0, 1, 0), false);
		Add<Animation>(zombie);
		Add<AudioSource>(zombie);
		Zombie_Controller z = Add<Zombie_Controller>(zombie);
		z.blood = blood;
		z.zombie = Obj("zombie", 0, 0, 0, zombie);
		Add<Renderer>(z.zombie);
		Add<Light>(Obj("Point light", 0, 2, 0, zombie));
		Obj("bipHandler", 0, 0, 0, zombie);

		// TreeLoad gets only the first three trees, while InstantiateObjects below gets all four.
		TreeLoad load = Add<TreeLoad>(player);
		(load.tree1, load.tree2, load.tree3, load.dog, load.Zombie) = (trees[0], trees[1], trees[2], dog, zombie);
		(load.GrassLoader, load.Grass1, load.Grass2, load.Bush, load.fog) = (loader, grass1, grass2, bush, fog);
		// Off the run to the left, so its first cluster stands beside the path.
		InstantiateObjects first = Add<InstantiateObjects>(Obj("InstantiateObjects", -20, 5.47f, 30));
		(first.tree1, first.tree2, first.tree3, first.tree4, first.dog) = (trees[0], trees[1], trees[2], trees[3], dog);
		(first.GrassLoader, first.Grass1, first.Grass2, first.Bush, first.fog) = (loader, grass1, grass2, bush, fog);
		// These are added with AddComponent directly, so Add's placeholder filling does not touch
		// TreeLoading's fields. The player's box spans z 29.5 to 30.5 and this trigger spans 34 to
		// 36. Running forward at runSpeed 8, the player meets it after 3.5 / 8 ≈ 0.44 s, and the
		// one at 55 after 23.5 / 8 ≈ 2.9 s.
		Box(Obj("TreeLoading", 0, 0, 35), new Vector3(200, 10, 2), new Vector3(0, 5, 0), true).gameObject.AddComponent<TreeLoading>();
		Box(Obj("TreeLoading2", 0, 0, 55), new Vector3(200, 10, 2), new Vector3(0, 5, 0), true).gameObject.AddComponent<TreeLoading2>();

		// The start screen until the tap to play, then the play object.
		GameObject start = Obj("Start");
		// Setting the field to null undoes any placeholder that Add put in sound.
		Add<TypingText>(start).sound = null;
		Add<Start_Controller>(start).anim = Add<Animation>(start);
		GameObject startDog = Obj("startDog", 4, 0, 45, start);
		Add<Animation>(startDog);
		Add<Dog_P_Attack>(startDog).player = player.transform;
		// The right edge of the run: reaching it ends the run.
		GameObject edge = Obj("Edge", 45, 0, 0);
		// The edge box spans x 40 to 50 and z 0 to 100000, covering the whole run. A player
		// starting at x 0 under full tilt moves sideways at 8 a second and touches it at x 39.5,
		// after about 4.9 s.
		Box(edge, new Vector3(10, 20, 100000), new Vector3(0, 5, 50000), true);
		Game_Controller game = Add<Game_Controller>(edge);
		game.startObject = start;
		game.playObject = Obj("Play");
		Add<GUI_Controller>(Obj("GUI")).player = player;
		Add<StartAppInterstitial>(Obj("Ads"));
		GameObject ground = Obj("Terrain");
		Add<Terrain>(ground);
		Add<TerrainLoader>(ground);
	}

	static GameObject Prefab(string name, string tag)
	{
		GameObject go = Obj(name);
		go.tag = tag;
		// The tag is set first. Engine.Prefab marks this object and its current tree as prefabs
		// and drops them from the scene list, so Load never wakes them.
		Engine.Prefab(go);
		return go;
	}
}
