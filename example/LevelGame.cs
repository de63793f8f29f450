// The start: builds the LevelGame scene, as the engine would load it, and runs one frame for each line
// of standard input. Words: a KeyCode name is a key held, "x,y" a touch held at that GUI point, any
// other word a message to the Player, as the scene's UI buttons send.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class LevelGame {

	static void Main () {
		// Registered first so that a LoadScene from a component, such as a reload, rebuilds the
		// scene through Load at the start of the next frame. The direct call below builds the
		// first scene, whose Awake and Start then run in the first Frame.
		SceneManager.sceneBuilder = Load;
		Load("LevelGame");
		string line;
		// The loop ends at the end of input or once Application.Quit has set quitting.
		while (!Application.quitting && (line = Console.ReadLine()) != null) {
			Vector2? touch = null;
			List<KeyCode> keys = new List<KeyCode>();
			List<string> messages = new List<string>();
			// For the line "A 100,1000 jumpattack", A becomes a held key, 100,1000 the touch and
			// jumpattack a message. A second x,y word replaces the first, and a key name must
			// match KeyCode's case exactly.
			foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
				string[] xy = word.Split(',');
				if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
					&& float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y)) touch = new Vector2(x, y);
				else if (Enum.IsDefined(typeof(KeyCode), word)) keys.Add(Enum.Parse<KeyCode>(word));
				else messages.Add(word);
			}
			// Keys count as held only for this frame, and GetKeyDown needs a key absent from the
			// frame before, so a key must be left off one line to be pressed again on a later one.
			Engine.Frame(touch, keys.ToArray());
			// Messages go after the frame, each to the Player found anew, because a reload
			// replaces that object.
			foreach (string message in messages) GameObject.Find("Player").SendMessage(message);
			// The boss's attack animation calls BoofUp by an event.
			GameObject boss = GameObject.Find("boss");
			// Checked after the frame and its messages, so the print and the call happen on every
			// frame that MostAction reads true at that point.
			if (boss.GetComponent<Animator>().GetBool("MostAction")) {
				Console.WriteLine("BoofUp");
				boss.GetComponent<MostController>().BoofUp();
			}
		}
		// These are the texts and values of whatever scene is current when input ends.
		foreach (string hud in new[] { "score", "scoreShadow", "bombs", "time" })
			Console.WriteLine(hud + ": " + GameObject.Find(hud).GetComponent<GUIText>().text);
		GameObject player = GameObject.Find("Player");
		Console.WriteLine("health: " + player.GetComponent<HealthyPlay>().healthy);
		Console.WriteLine("position: " + player.transform.position);
	}

	// The scene builder: the level, the player, the HUD, the spawners, the boss and the prefabs.
	public static void Load (string scene) {
		Console.WriteLine("load " + scene);
		// Ground is added as layer 8 before NameToLayer is asked for it below; without this entry
		// NameToLayer gives -1.
		LayerMask.names["Ground"] = 8;
		// Each Clips call makes a new one-clip array, so jump and death are each one array shared
		// by every component they are given to.
		AudioClip[] jump = Clips("jump"), death = Clips("death");
		AudioClip shoot = Clips("shoot")[0], away = Clips("bombsAway")[0];

		// Prefab takes each object out of the scene, so it gets no Awake, Start or Update until
		// Instantiate copies it back in.
		GameObject explosion = Make("explosion", 0, 0).Prefab(), splash = Make("splash", 0, 0).Prefab();
		GameObject point = Make("hundredPoint", 0, 0).Prefab(), boof = Body(Box(Make("Boof", 0, 0), true)).Prefab();
		// Gravity 0 keeps a fired rocket at the velocity it is given; its box is a trigger.
		GameObject rocket = Body(Box(Make("rocket", 0, 0, tag: "Bullet"), true), 0).Prefab();
		rocket.AddComponent<RocketCon>().expLosion = explosion;
		GameObject bomb = Body(Box(Make("bomb", 0, 0, tag: "boomb"))).Prefab();
		GameObject enemy = Enemy("enemy", "bodyshang", "bodyxia"), enemy2 = Enemy("enemy2", "body");
		enemyCons walker = enemy.AddComponent<enemyCons>();
		walker.dealEnemys = Sprite("deadTop");
		walker.dealEnemyx = Sprite("deadBottom");
		walker.dealthClips = death;
		walker.hundredPointUI = point;
		enemy2Cons walker2 = enemy2.AddComponent<enemy2Cons>();
		walker2.dealEnemys = Sprite("dead");
		walker2.damageEnemys = Sprite("damaged");
		walker2.dealthClips = death;
		walker2.hundredPointUI = point;

		// A ground 60 wide and 1 high centred at y -0.5 has its top surface at y 0, from x -30 to
		// 30.
		Box(Make("ground", 0, -0.5f, 60, 1, "ground")).layer = LayerMask.NameToLayer("Ground");
		// The wall spans x -25.5 to -24.5 and y -0.5 to 19.5.
		Box(Make("wall", -25, 9.5f, 1, 20, "Wall"));
		// Spikes 0.3 high centred at y 0.15 rest with their bottom on the ground top.
		Body(Box(Make("spikes", 18, 0.15f, 1, 0.3f, "death")));
		// The kill zone is a trigger from x -100 to 100 and from y -11 to -9, below the ground.
		Box(Make("killZone", 0, -10, 200, 2), true).AddComponent<KillTarggerCon>().splash = splash;

		// A 1 by 1 player centred at y 0.5 has its bottom on the ground top at y 0.
		GameObject player = Body(Box(Make("Player", 0, 0.5f, tag: "Player")));
		player.AddComponent<Animator>();
		// Make places children at world points, so groundCheck at (0, -0.1) lies inside the ground
		// while the player stands.
		Transform feet = Make("groundCheck", 0, -0.1f, parent: player.transform).transform;
		Transform muzzle = Make("muzzle", 0.3f, 1, parent: player.transform).transform;
		Rigidbody2D rocketBody = rocket.GetComponent<Rigidbody2D>();
		// Each control component below holds its own fields pointing at the same clips, rocket
		// body and muzzle, so a change meant for all of them must be made on each.
		PlayerControllers keys = player.AddComponent<PlayerControllers>();
		keys.jumpForce = 500;
		keys.jumpClips = jump;
		keys.groundCheck = feet;
		keys.bulledSound = shoot;
		keys.rocket_bl = rocketBody;
		keys.rocketPosition_bl = muzzle;
		player.AddComponent<HealthyPlay>().ouchClips = Clips("ouch");
		player.AddComponent<LayBoomUI>();
		player.AddComponent<MoveController>();
		MoveNew stick = player.AddComponent<MoveNew>();
		stick.jumpClips = jump;
		stick.bulledSound = shoot;
		stick.rocket_bl = rocketBody;
		stick.rocketPosition_bl = muzzle;
		stick.boombsAways = away;
		stick.bomb = bomb;
		MovePlayerCons buttons = player.AddComponent<MovePlayerCons>();
		buttons.jumpClips = jump;
		buttons.bulledSound = shoot;
		buttons.rocket_bl = rocketBody;
		buttons.rocketPosition_bl = muzzle;
		buttons.boombsAways = away;
		buttons.bomb = bomb;
		player.AddComponent<Buttonps>().jumpClips = jump;

		Make("Health", -8, 8, 1, 2).AddComponent<SpriteRenderer>();
		Make("UI_BoombHUD", 0, 0).AddComponent<GUITexture>();
		GameObject score = Text("score");
		score.AddComponent<Scores>();
		// The shadow is given the score object, whose text and position the tests expect it to
		// follow.
		Text("scoreShadow").AddComponent<ScoreShowd>().guiCopy = score;
		Text("bombs").AddComponent<Score_b>();
		Text("time").AddComponent<TimeLit>();
		// The camera starts at its offset from the player's start position.
		Make("Main Camera", 0, 2).AddComponent<Follower>().offset = new Vector3(0, 2, -10);

		GameObject spawner = Make("enemySpawner", 15, 5);
		spawner.AddComponent<swena>().enims = new[] { enemy, enemy2 };
		GameObject smoke = Make("smoke", 15, 5, parent: spawner.transform);
		smoke.AddComponent<ParticleSystem>();
		smoke.AddComponent<Renderer>();
		smoke.AddComponent<SetParstic>().sortingLayerName = "Foreground";
		pickUpSwa crates = Make("pickUpswpner", -5, 6).AddComponent<pickUpSwa>();
		// A delay of 2 seconds replaces the component's default of 5.
		crates.pickups = new[] { Crate("health"), Crate("bombs") };
		crates.delay = 2;

		GameObject boss = Body(Box(Make("boss", -20, 0.5f)));
		boss.AddComponent<Animator>();
		MostController most = boss.AddComponent<MostController>();
		// Five entries of the same prefab; the boss test counts five Boof clones after one BoofUp.
		most.Boof = new[] { boof, boof, boof, boof, boof };
		// BoofPos is one unit to the left of the boss centre and one unit above it.
		most.BoofPos = Make("BoofPos", -21, 1.5f, parent: boss.transform).transform;
	}

	static GameObject Make (string name, float x, float y, float width = 1, float height = 1, string tag = "Untagged", Transform parent = null) {
		GameObject o = new GameObject(name) { tag = tag };
		o.transform.parent = parent;
		o.transform.position = new Vector3(x, y, 0);
		o.transform.localScale = new Vector3(width, height, 1);
		return o;
	}

	/// <summary>
	/// Each call adds one more Collider2D, so two calls give two boxes.
	/// </summary>
	static GameObject Box (GameObject o, bool trigger = false) {
		o.AddComponent<Collider2D>().isTrigger = trigger;
		return o;
	}

	static GameObject Body (GameObject o, float gravity = 1) {
		o.AddComponent<Rigidbody2D>().gravityScale = gravity;
		return o;
	}

	static GameObject Text (string name) {
		GameObject o = Make(name, 0, 0);
		o.AddComponent<GUIText>();
		return o;
	}

	static AudioClip[] Clips (string name) => new[] { new AudioClip { name = name } };

	static Sprite Sprite (string name) => new Sprite { name = name };

	// Walks to the left at first; its body parts are children with sprites.
	static GameObject Enemy (string name, params string[] parts) {
		// Width -1 mirrors the enemy, while its box stays 1 wide.
		GameObject enemy = Body(Box(Make(name, 0, 0, -1, 1, "Enemy")));
		enemy.AddComponent<Animator>();
		foreach (string part in parts) Make(part, 0, 0, parent: enemy.transform).AddComponent<SpriteRenderer>();
		return enemy.Prefab();
	}

	// A crate under a slow parachute; the crate keeps a solid box to stand on when it falls alone.
	static GameObject Crate (string tag) {
		// A gravity scale of 0.2 makes the parachute fall under a fifth of normal gravity.
		GameObject parachute = Body(Box(Make("parachute", 0, 0)), 0.2f);
		parachute.AddComponent<Animator>();
		// The inner Box adds the trigger box, and the outer Box adds a solid one.
		GameObject crate = Box(Box(Make("crate", 0, 0, tag: tag, parent: parachute.transform), true));
		crate.AddComponent<PickUpLAND>().pickupClip = Clips("pickup")[0];
		// Prefab removes the parachute from the scene, and its child crate with it.
		return parachute.Prefab();
	}
}
