// One test for each job of the game, through the LevelGame scene that the example builds, then the
// rules that the jobs rest on, grouped with their job. The engine stand-in is static: one test at a time.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class JobTests {
	/// <summary>
	/// xUnit makes a new instance for each test, so every test starts from a freshly loaded scene.
	/// Load resets timeScale and quitting, which sit in static state that an earlier test may have
	/// changed.
	/// </summary>
	GameObject player = Load();

	static GameObject Load () {
		Time.timeScale = 1;
		Application.quitting = false;
		SceneManager.sceneBuilder = LevelGame.Load;
		SceneManager.LoadScene("LevelGame");
		// The pending load is applied at the start of this frame: the old objects leave,
		// LevelGame.Load builds the scene, then Awake and Start run before the first Update.
		Engine.Frame();
		return GameObject.Find("Player");
	}

	/// <summary>
	/// The keys are held for every frame of the run, and a following Run without them releases
	/// them.
	/// </summary>
	static void Run (int frames, params KeyCode[] keys) {
		for (int i = 0; i < frames; i++) Engine.Frame(null, keys);
	}

	static void Until (System.Func<bool> done) {
		// The condition gets at most 600 frames, which is 12 seconds of game time at 0.02 s a
		// frame.
		for (int i = 0; i < 600 && !done(); i++) Engine.Frame();
		Assert.True(done());
	}

	/// <summary>
	/// Instantiate runs Awake on the copy at once; Start waits for the next frame.
	/// </summary>
	static GameObject Spawn (GameObject prefab, float x, float y) =>
		(GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);

	static T Get<T> (string name) => GameObject.Find(name).GetComponent<T>();
	static int Count (string name) => Engine.objects.Count(o => o.name == name);
	static bool Gone (GameObject o) => !Engine.objects.Contains(o);
	static GameObject[] Enemies => Get<swena>("enemySpawner").enims;
	Rigidbody2D Body => player.GetComponent<Rigidbody2D>();
	int Bombs => player.GetComponent<LayBoomUI>().boombCount;
	int Score => Get<Scores>("score").score;
	/// <summary>
	/// A reload builds a new Player object, so Find stops returning the one this test loaded.
	/// </summary>
	bool Reloaded => GameObject.Find("Player") != player;

	// Keyboard play
	[Fact]
	public void KeyboardWalksCappedFacesTheWayAndStopsOnRelease () {
		// 20 frames are 0.4 s, so at the capped speed of 5 the player moves at most 2 units left.
		Run(20, KeyCode.A);
		Assert.Equal(-5f, Body.velocity.x);
		Assert.Equal(-1f, player.transform.localScale.x);
		Assert.True(player.transform.position.x < -1.5f);
		Run(1);
		Assert.Equal(0f, Body.velocity.x);
	}

	[Fact]
	public void JumpOnlyWhenTheGroundCheckMeetsTheGroundLayer () {
		// With the ground on layer 0, the ground check's Linecast misses the Ground mask.
		GameObject.Find("ground").layer = 0;
		Run(1, KeyCode.Space);
		Assert.Equal(0f, Body.velocity.y);
		GameObject.Find("ground").layer = LayerMask.NameToLayer("Ground");
		// A frame without Space releases the key, since GetButtonDown needs it absent from the
		// frame before.
		Run(1);
		Run(1, KeyCode.Space);
		// jumpForce 500, applied through AddForce at mass 1 over a 0.02 step, gives a velocity of
		// 10.
		Assert.Equal(10f, Body.velocity.y, 3);
		Run(5, KeyCode.Space);
		// A held Space does not jump again, and gravity takes about 0.196 a frame, so five frames
		// bring 10 to about 9.
		Assert.InRange(Body.velocity.y, 8f, 9.5f);
	}

	[Fact]
	public void Fire1ShootsToTheFacingSideAndTheRocketLastsTwoSeconds () {
		Run(1, KeyCode.LeftControl);
		GameObject right = GameObject.Find("rocket(Clone)");
		Assert.Equal(new Vector2(30, 0), right.GetComponent<Rigidbody2D>().velocity);
		// Releases LeftControl so the next press counts.
		Run(1);
		Run(1, KeyCode.A, KeyCode.LeftControl);
		GameObject left = Engine.objects.Last(o => o.name == "rocket(Clone)");
		Assert.Equal(-30f, left.GetComponent<Rigidbody2D>().velocity.x);
		Assert.Equal(-1f, left.transform.localScale.x);
		// The first rocket is 0.04 s old after the two frames above, 1.94 s old after these 95 and
		// 2.02 s old after four more, either side of its two seconds.
		Run(95);
		Assert.False(Gone(right));
		Run(4);
		Assert.True(Gone(right));
	}

	// Rockets
	[Fact]
	public void RocketExplodesOnAnythingButThePlayer () {
		GameObject rocket = player.GetComponent<PlayerControllers>().rocket_bl.gameObject;
		// One rocket is spawned on the player at (0, 0.5) and one inside the wall at (-25, 1).
		GameObject onPlayer = Spawn(rocket, 0, 0.5f), onWall = Spawn(rocket, -25, 1);
		Run(1);
		Assert.False(Gone(onPlayer));
		Assert.True(Gone(onWall));
		Assert.Equal(1, Count("explosion(Clone)"));
	}

	// Enemies
	[Fact]
	public void EnemyWalksTurnsAtAWallIsHurtByBulletsAndDies () {
		// At x -23 the enemy's box reaches to -23.5, one unit from the wall's right edge at -24.5.
		// At 8 a second, 0.16 a frame, it meets the wall within the ten frames.
		GameObject enemy = Spawn(Enemies[0], -23, 0.5f);
		Run(1);
		Assert.Equal(-8f, enemy.GetComponent<Rigidbody2D>().velocity.x);
		Run(10);
		Assert.Equal(8f, enemy.GetComponent<Rigidbody2D>().velocity.x);
		GameObject rocket = player.GetComponent<PlayerControllers>().rocket_bl.gameObject;
		Spawn(rocket, enemy.transform.position.x, 0.5f);
		Run(1);
		Assert.Equal(1, enemy.GetComponent<enemyCons>().HP);
		Assert.True(enemy.GetComponent<Animator>().GetBool("hurt"));
		Spawn(rocket, enemy.transform.position.x, 0.5f);
		Run(2);
		Assert.True(Gone(enemy));
		// The removed object still exists as a C# object, so its child's sprite can be read after
		// it leaves the scene.
		Assert.Equal("deadTop", enemy.transform.Find("bodyshang").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(100, Score);
		Assert.Equal(1, Count("hundredPoint(Clone)"));
	}

	[Fact]
	public void Enemy2ShowsItsDamagedSpriteAtOneHP () {
		GameObject enemy = Spawn(Enemies[1], -10, 0.5f);
		Spawn(player.GetComponent<PlayerControllers>().rocket_bl.gameObject, -10, 0.5f);
		Run(2);
		Assert.True(enemy.GetComponent<Animator>().GetBool("hurt2"));
		Assert.Equal("damaged", enemy.transform.Find("body").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void BombTouchScoresAtOnceAndDeathTouchRemovesAfterASecond () {
		// The first is spawned on a bomb, the second on the spikes at x 18.
		GameObject bombed = Spawn(Enemies[0], -10, 0.5f), trapped = Spawn(Enemies[1], 18, 0.5f);
		Spawn(player.GetComponent<MoveNew>().bomb, -10, 0.5f);
		Run(1);
		Assert.True(Gone(bombed));
		Assert.Equal(100, Score);
		Assert.Equal(0, Count("hundredPoint(Clone)"));
		// After 46 frames (0.92 s) the trapped enemy is still there; after 56 frames (1.12 s) it
		// is gone.
		Run(45);
		Assert.False(Gone(trapped));
		Run(10);
		Assert.True(Gone(trapped));
	}

	// Enemy spawner
	[Fact]
	public void SpawnerPlaysItsParticlesAndSpawnsAfterTheDelayThenEverySpawnTime () {
		// 145 frames are 2.9 s and 155 are 3.1 s, so the first enemy comes between them; the
		// second has come by 8.1 s.
		Run(145);
		Assert.DoesNotContain(Engine.objects, o => o.tag == "Enemy");
		Run(10);
		Assert.Single(Engine.objects, o => o.tag == "Enemy");
		Assert.True(Get<ParticleSystem>("smoke").isPlaying);
		Run(250);
		Assert.Equal(2, Engine.objects.Count(o => o.tag == "Enemy"));
	}

	// Player health
	[Fact]
	public void EnemyTouchCostsTenOncePerRepeatTimeAndAtZeroReloads () {
		HealthyPlay health = player.GetComponent<HealthyPlay>();
		// A speed of 0 keeps the enemy touching the player.
		Spawn(Enemies[0], 0, 0.5f).GetComponent<enemyCons>().moveSpeed = 0;
		Until(() => health.healthy < 100);
		Assert.Equal(90f, health.healthy);
		SpriteRenderer bar = Get<SpriteRenderer>("Health");
		// 0.9 and 0.1 are 90/100 and the remainder.
		Assert.Equal(0.9f, bar.transform.localScale.x, 3);
		Assert.Equal(0.1f, bar.material.color.r, 3);
		// Health holds for 98 frames (1.96 s) after the first hit and has dropped once more by 102
		// frames (2.04 s).
		Run(98);
		Assert.Equal(90f, health.healthy);
		Run(4);
		Assert.Equal(80f, health.healthy);
		health.healthy = 0;
		Until(() => Reloaded);
	}

	// Kill zone
	[Fact]
	public void KillZoneSplashesOthersAndReloadsForThePlayer () {
		// At y -9.5 the enemy's box, from -10 to -9, overlaps the kill zone.
		GameObject enemy = Spawn(Enemies[0], 10, -9.5f);
		Run(1);
		Assert.True(Gone(enemy));
		Assert.Equal(1, Count("splash(Clone)"));
		Assert.False(Reloaded);
		player.transform.position = new Vector3(0, -9.5f, 0);
		// A scene load asked for in one frame takes effect at the start of the next.
		Run(2);
		Assert.True(Reloaded);
	}

	// Bomb stock
	[Fact]
	public void BombStockReadsX12AndTheHudHidesAtZero () {
		Assert.Equal("X12", Get<GUIText>("bombs").text);
		Assert.True(Get<GUITexture>("UI_BoombHUD").enabled);
		player.GetComponent<LayBoomUI>().boombCount = 0;
		// The HUD changes in the next frame, not on the assignment.
		Run(1);
		Assert.Equal("X0", Get<GUIText>("bombs").text);
		Assert.False(Get<GUITexture>("UI_BoombHUD").enabled);
	}

	// Touch controls
	[Fact]
	public void JumpattackSetsTheVelocityBelowTheCeilingOnly () {
		// The message is sent directly, with no frame run.
		player.SendMessage("jumpattack");
		Assert.Equal(new Vector2(0, 10), Body.velocity);
		Body.velocity = new Vector2();
		player.transform.position = new Vector3(0, 16.65f, 0);
		player.SendMessage("jumpattack");
		Assert.Equal(0f, Body.velocity.y);
	}

	[Fact]
	public void AttackoneFiresToTheSideTheJoystickSet () {
		// With A held the axis reads -1 and the rocket goes at +30; with D held the axis reads +1
		// and it goes at -30.
		Run(1, KeyCode.A);
		player.SendMessage("attackone");
		Assert.Equal(30f, GameObject.Find("rocket(Clone)").GetComponent<Rigidbody2D>().velocity.x);
		Run(1, KeyCode.D);
		player.SendMessage("attackone");
		Assert.Equal(-30f, Engine.objects.Last(o => o.name == "rocket(Clone)").GetComponent<Rigidbody2D>().velocity.x);
	}

	[Fact]
	public void BoombsLaysWhileAnyAreLeftAndHidesTheHudAtZero () {
		player.GetComponent<LayBoomUI>().boombCount = 1;
		player.SendMessage("boombs");
		Assert.Equal(0, Bombs);
		Assert.Equal(1, Count("bomb(Clone)"));
		Assert.False(Get<GUITexture>("UI_BoombHUD").enabled);
		player.SendMessage("boombs");
		Assert.Equal(0, Bombs);
		Assert.Equal(1, Count("bomb(Clone)"));
	}

	// On-screen buttons
	[Fact]
	public void ButtonsMoveJumpFireAndLayBombsAtTheirSpots () {
		// Touches are GUI pixels from the top left of the fixed 1920 by 1080 screen. Five frames
		// at (100, 1000) move the player 0.1 a frame.
		for (int i = 0; i < 5; i++) Engine.Frame(new Vector2(100, 1000));
		Assert.Equal(-0.5f, player.transform.position.x, 3);
		Assert.Equal(-1f, player.transform.localScale.x);
		Assert.Equal(0.2f, player.GetComponent<Animator>().GetFloat("speed"));
		// A Button reports a press only on the first frame a touch lies in its rect, so each
		// single frame below presses once.
		Engine.Frame(new Vector2(1750, 950));
		Assert.Equal(11, Bombs);
		Assert.Equal(1, Count("bomb(Clone)"));
		Engine.Frame(new Vector2(1550, 950));
		Assert.Equal(-30f, GameObject.Find("rocket(Clone)").GetComponent<Rigidbody2D>().velocity.x);
		Engine.Frame(new Vector2(1350, 950));
		// The jump lifts the player to about y 5.5 within the same frame.
		Assert.InRange(player.transform.position.y, 5.4f, 5.6f);
		for (int i = 0; i < 5; i++) Engine.Frame(new Vector2(300, 1000));
		Assert.Equal(1f, player.transform.localScale.x);
		Assert.InRange(player.transform.position.x, -0.01f, 0.01f);
	}

	[Fact]
	public void BombButtonLaysNothingAtZero () {
		player.GetComponent<LayBoomUI>().boombCount = 0;
		Engine.Frame(new Vector2(1750, 950));
		Assert.Equal(0, Count("bomb(Clone)"));
	}

	// Jump button
	[Fact]
	public void JumpmoveTriggersTheJumpAndPushesUp () {
		player.SendMessage("jumpmove");
		Assert.True(player.GetComponent<Animator>().GetBool("jump"));
		Assert.Equal(0.01f, Body.velocity.y, 4);
	}

	// Pickups
	[Fact]
	public void CrateIsDeliveredLandsIsTakenAndTheNextComes () {
		pickUpSwa spawner = Get<pickUpSwa>("pickUpswpner");
		// Only the bombs crate is kept, so the crate that is delivered is known.
		spawner.pickups = new[] { spawner.pickups[1] };
		Until(() => GameObject.Find("crate") != null);
		GameObject crate = GameObject.Find("crate");
		// Until the crate leaves its parachute, its root is the parachute.
		Until(() => crate.transform.root.GetComponent<Animator>().GetBool("land"));
		// 51 frames (1.02 s) after the landing, the crate is its own root and has its own body.
		Run(51);
		Assert.Same(crate.transform, crate.transform.root);
		Assert.NotNull(crate.GetComponent<Rigidbody2D>());
		Run(10);
		// The crate's solid box, 1 high, rests centred near y 0.5 on the ground top at y 0.
		Assert.InRange(crate.transform.position.y, 0.4f, 0.6f);
		player.transform.position = crate.transform.position;
		Run(1);
		Assert.True(Gone(crate));
		Assert.Equal(13, Bombs);
		Assert.Equal(500, Score);
		Until(() => GameObject.Find("crate") != null);
	}

	[Fact]
	public void HealthCrateAddsItsBonusUpToAHundred () {
		// From 80, a result of 100 shows the bonus capped at a hundred.
		player.GetComponent<HealthyPlay>().healthy = 80;
		Spawn(Get<pickUpSwa>("pickUpswpner").pickups[0], 0, 0.5f);
		Run(1);
		Assert.Equal(100f, player.GetComponent<HealthyPlay>().healthy);
		Assert.Equal(300, Score);
		Assert.Equal(12, Bombs);
	}

	// Score
	[Fact]
	public void ScoreTextAndItsShadow () {
		Get<Scores>("score").score = 250;
		Run(1);
		Assert.Equal("Score：250", Get<GUIText>("score").text);
		Assert.Equal("Score：250", Get<GUIText>("scoreShadow").text);
		Vector3 copy = GameObject.Find("score").transform.position, shadow = GameObject.Find("scoreShadow").transform.position;
		// The shadow sits 0.005 below the score and one unit lower in z.
		Assert.Equal(copy.y - 0.005f, shadow.y, 4);
		Assert.Equal(copy.z - 1, shadow.z);
	}

	// Countdown
	[Fact]
	public void CountdownShowsTheTimeLeftEachSecond () {
		// 51 frames are 1.02 s, one second off the starting 200.
		Run(51);
		Assert.Equal("time:199", Get<GUIText>("time").text);
	}

	[Fact]
	public void BelowZeroThePausedGameRetriesOrQuits () {
		// With timeScale 0 the engine skips FixedUpdate and physics but still runs Update and
		// OnGUI, so the buttons keep working while paused.
		Get<TimeLit>("time").time01 = -1;
		Run(1);
		Assert.Equal(0f, Time.timeScale);
		// (60, 50) is the retry point and (60, 90) the quit point.
		Engine.Frame(new Vector2(60, 50));
		Assert.Equal(1f, Time.timeScale);
		Run(1);
		Assert.True(Reloaded);
		Assert.Equal(200, Get<TimeLit>("time").time01);
		Get<TimeLit>("time").time01 = -1;
		Run(1);
		Assert.False(Application.quitting);
		Engine.Frame(new Vector2(60, 90));
		Assert.True(Application.quitting);
	}

	// Camera
	[Fact]
	public void CameraFollowsThePlayerAtItsOffset () {
		Run(10, KeyCode.D);
		Vector3 camera = GameObject.Find("Main Camera").transform.position, at = player.transform.position;
		Assert.Equal(new Vector3(at.x, at.y + 2, -10), camera);
	}

	// Boss
	[Fact]
	public void BossActsOnceEveryTenSecondsAndBoofUpMakesFiveBoofs () {
		Animator boss = Get<Animator>("boss");
		// Once MostAction is set, one more frame finds it false.
		Until(() => boss.GetBool("MostAction"));
		Run(1);
		Assert.False(boss.GetBool("MostAction"));
		Get<MostController>("boss").BoofUp();
		Assert.Equal(5, Engine.objects.Count(o => o.name == "Boof(Clone)" && o.transform.position.x == -21));
		Assert.All(Engine.objects.Where(o => o.name == "Boof(Clone)"), o => Assert.Equal(-2f, o.GetComponent<Rigidbody2D>().velocity.x, 1));
		Assert.Equal(0f, Get<Rigidbody2D>("boss").velocity.x);
	}

	// Particle layers
	[Fact]
	public void ParticlesGetTheirSortingLayer () {
		Assert.Equal("Foreground", Get<Renderer>("smoke").sortingLayerName);
	}
}
