/*
 * Runs the game frame by frame through Host and checks the scene changes, player movement,
 * collisions, enemy waves, scoring and the game's end. Console output goes into a StringWriter, so
 * a test can wait for printed lines such as "sound Zmaaash" and check for them afterwards. Each
 * test loads its own scene after the constructor resets the random seed, keys and touches and
 * registers the scenes again. Host, Physics and PlayerPrefs keep their state in static fields and
 * a file, so what one test changes is there for the next.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in has one scene, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// Holds every sound, volume and text line printed during the test.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before each one; Host.frame and
	/// Physics.gravity are not reset here.
	/// </summary>
	public GameTests()
	{
		Console.SetOut(output);
		Host.Seed(1);
		Host.keys.Clear();
		Host.touches = [];
		Scenes.Register();
	}

	/// <summary>
	/// In the one frame after loading, every enabled behaviour runs Start and then a first Update.
	/// </summary>
	static void LoadMain()
	{
		Host.Load("main");
		Host.Run(1);
	}

	/// <summary>
	/// Gives the first object with that tag, or null when none is left.
	/// </summary>
	static GameObject Tagged(string tag) => GameObject.FindWithTag(tag);
	static int Count(string tag) => Host.objects.Count(o => o.tag == tag);
	static string Text(string tag) => Tagged(tag).GetComponent<TextMesh>().text;
	static EnemyGenerator Generator() => Tagged("EnemyGenerator").GetComponent<EnemyGenerator>();
	static string[] Digits() => [Text("HundredsPlace"), Text("TensPlace"), Text("OnesPlace")];
	static Rigidbody Ball() => Tagged("Ball").GetComponent<Rigidbody>();

	/// <summary>
	/// Holds one Began touch for a single frame; a touch at x 100 of 480 moves the player 0.1 to
	/// the left.
	/// </summary>
	static void Touch(float x)
	{
		Host.touches = [new Touch { phase = TouchPhase.Began, position = new Vector2(x, 0) }];
		Host.Run(1);
		Host.touches = [];
	}

	/// <summary>
	/// Stops on the first frame the line has been printed, or after 30 frames without failing, so
	/// the asserts that follow must catch a line that never came.
	/// </summary>
	void RunUntil(string line)
	{
		for (int i = 0; i < 30 && !output.ToString().Contains(line); i++) Host.Run(1);
	}

	/// <summary>
	/// Right after LoadMain there is one object tagged Ball, the copy placed on the ball generator.
	/// </summary>
	static void Throw(Vector3 from, Vector3 velocity)
	{
		Tagged("Ball").transform.position = from;
		Ball().velocity = velocity;
	}

	[Fact]
	public void IntroTitleMain()
	{
		Host.Load("intro");
		Host.Run(1);
		// The intro gives way to the title within its first frame, and the title then waits for
		// the start button.
		Assert.Equal("title", Host.scene);
		Host.Run(30);
		Assert.Equal("title", Host.scene);
		Scenes.StartButton();
		Host.Run(1);
		Assert.DoesNotContain(Host.objects, o => o.name == "Banner");
		Host.Run(70);
		Assert.Equal("main", Host.scene);
	}

	[Fact]
	public void PlayerMovesByKeysAndTouches()
	{
		LoadMain();
		var player = Tagged("Player");
		// "l" moves the player +0.1 in x and plays Rwalk.
		Host.keys.Add("l");
		Host.Run(1);
		Host.keys.Clear();
		Assert.Equal(0.1f, player.transform.position.x, 4);
		Assert.Equal("Rwalk", Host.Playing(player));
		Touch(100);
		Assert.Equal(0f, player.transform.position.x, 4);
		Assert.Equal("Lwalk", Host.Playing(player));
		// After PlayerDeath, touches no longer move the player.
		player.SendMessage("PlayerDeath");
		Touch(100);
		Assert.Equal(0f, player.transform.position.x, 4);
	}

	[Fact]
	public void PlayerReturnsTheBall()
	{
		LoadMain();
		var player = Tagged("Player");
		// The ball starts 1 in front of the player and closes 5/60 per frame, so it meets the
		// player's box within a few frames.
		Throw(new Vector3(1, 0, -7), new Vector3(0, 0, -5));
		RunUntil("sound BallHitSE");
		Assert.True(Ball().velocity.z > 0);
		Assert.Equal(0f, Ball().velocity.x);
		Assert.NotEqual(-8f, player.transform.position.z, 3);
		Host.Run(20);
		Assert.Equal(-8f, player.transform.position.z, 3);
	}

	[Fact]
	public void EnemyWavesAndTimedSpawns()
	{
		LoadMain();
		// Removing the ball leaves only the generator changing the count of enemies.
		UnityEngine.Object.Destroy(Tagged("Ball"));
		var generator = Generator();
		Assert.Equal(15, Count("Enemy"));
		Assert.Equal(15, generator.enemyNumber);
		// 200 frames is a little over 3 s, by which time one timed spawn has come.
		for (int i = 0; i < 200 && generator.enemyNumber == 15; i++) Host.Run(1);
		Assert.Equal(16, Count("Enemy"));
		Assert.Equal(16, generator.enemyNumber);
		// At its limit, the generator only drops to 15 after the EnemyDeath and spawns none in the
		// next 4 s.
		generator.enemyLimit = 15;
		generator.gameObject.SendMessage("EnemyDeath");
		Host.Run(240);
		Assert.Equal(15, generator.enemyNumber);
		generator.enemyLimit = 20;
		generator.gameObject.SendMessage("EnemyDeath");
		Host.Run(240);
		Assert.True(generator.enemyNumber > 14);
	}

	[Fact]
	public void BallSmashesACreature()
	{
		LoadMain();
		var generator = Generator();
		// Host.Call does not check enabled, so messages still reach the disabled generator; only
		// its Start and Update stop.
		generator.enabled = false;
		generator.enemyLimit = 0;
		var creature = Tagged("Enemy");
		// The gap between the boxes on z is 2 - 0.75 = 1.25, which the ball crosses in about 8
		// frames at 10/60 per frame.
		creature.transform.position = new Vector3(0, 0, -2);
		Throw(new Vector3(0, 0, -4), new Vector3(0, 0, 10));
		RunUntil("sound Zmaaash");
		// The smash plays its sound and leaves blood, but the creature stays until EnemyDeath
		// reaches it.
		Assert.Contains(creature, Host.objects);
		var blood = Host.objects.Single(o => o.name == "Blood");
		creature.SendMessage("EnemyDeath");
		Host.Run(12);
		Assert.DoesNotContain(creature, Host.objects);
		Assert.Equal(14, generator.enemyNumber);
		Assert.Equal(["0", "0", "1"], Digits());
		Host.Run(110);
		Assert.DoesNotContain(blood, Host.objects);
	}

	[Fact]
	public void ClearedWaveBringsTheExWaveAndANewBall()
	{
		LoadMain();
		var generator = Generator();
		generator.enabled = false;
		// With the count set to 1, a single death clears the wave.
		generator.enemyNumber = 1;
		Tagged("Enemy").SendMessage("EnemyDeath");
		Host.Run(12);
		Assert.Equal(20, generator.enemyNumber);
		Assert.Equal(14 + 20, Count("Enemy"));
		Assert.Equal(2, Count("Ball"));
		Assert.Contains(Host.objects, o => o.name == "ExBallEFF");
		Assert.Contains("sound ExBall", output.ToString());
		Assert.Equal(2, Tagged("GameKeeper").GetComponent<GameKeeper>().restBall);
	}

	[Fact]
	public void TenSmashesShowTen()
	{
		LoadMain();
		for (int i = 0; i < 10; i++) Tagged("OnesPlace").SendMessage("OnesScore");
		Assert.Equal(["0", "1", "0"], Digits());
	}

	[Fact]
	public void LostBallEndsTheGame()
	{
		// The saved score lives in PlayerPrefs.txt in the working folder, so it is set to 0 first
		// for the 3 to count as a new high score.
		PlayerPrefs.SetInt("HighScore", 0);
		LoadMain();
		var generator = Generator();
		var ones = Tagged("OnesPlace").GetComponent<OnesPlace>();
		var camera = Tagged("CameraDM");
		for (int i = 0; i < 3; i++) ones.gameObject.SendMessage("OnesScore");
		// BallOut spans z -12 to -10, so the ball already overlaps it on the first physics step.
		Throw(new Vector3(0, 0, -10), new Vector3(0, 0, -5));
		Host.Run(5);
		Assert.Equal(0, Count("Ball"));
		Assert.Null(Tagged("EnemyGenerator"));
		Assert.NotEqual((0f, 0f), (camera.transform.position.x, camera.transform.position.z));
		var left = generator.enemyNumber;
		var creatures = Count("Enemy");
		Host.Run(200);
		Assert.Equal(0, Count("Enemy"));
		// Each creature still on the field when the game ends adds one point while enemyNumber
		// stays as it was.
		Assert.Equal(3 + creatures, ones.score);
		Assert.Equal(left, generator.enemyNumber);
		Assert.Null(Tagged("Player"));
		Assert.Contains(Host.objects, o => o.name == "Barricade");
		foreach (var tag in new[] { "Result", "OnesPlace", "TensPlace", "HundredsPlace" })
			Assert.Equal(Tagged(tag).GetComponent<Result>().resultPos, Tagged(tag).transform.position);
		Assert.Equal((0f, 0f), (camera.transform.position.x, camera.transform.position.z));
		Assert.Equal(0, Tagged("SoundController").GetComponent<AudioSource>().volume);
		Assert.Equal(1, Tagged("SoundControllerMax").GetComponent<AudioSource>().volume);
		Assert.Equal(3, PlayerPrefs.GetInt("HighScore"));
		// A lower score leaves the saved 3 in place and on show.
		ones.score = 1;
		Tagged("HighScore").SendMessage("HighScoreLoadSave");
		Assert.Equal(3, PlayerPrefs.GetInt("HighScore"));
		Assert.Equal("3", Text("HighScore"));
	}

	[Fact]
	public void GravityDriftsBackEveryThirtySeconds()
	{
		LoadMain();
		Host.Run(30 * 60);
		Assert.Equal(-0.2f, Physics.gravity.z, 4);
		var gravity = Physics.gravity;
		// Gravity is set to -9.9 and the timer to 0, and the next frame sets gravity's z to -5.
		gravity.z = -9.9f;
		Physics.gravity = gravity;
		Tagged("GameKeeper").GetComponent<GameKeeper>().gravityTimer = 0;
		Host.Run(1);
		Assert.Equal(-5f, Physics.gravity.z);
	}

	[Fact]
	public void SmallCameraShakeEndsAtRest()
	{
		LoadMain();
		var camera = Tagged("CameraDM");
		camera.SendMessage("CamPosMoveSmall");
		Assert.NotEqual(0f, camera.transform.position.x);
		Host.Run(15);
		Assert.Equal((0f, 0f), (camera.transform.position.x, camera.transform.position.z));
	}

	[Fact]
	public void TouchOnTheMiddleColumnAndBothKeysMoveNothing()
	{
		LoadMain();
		var player = Tagged("Player");
		// Host.width / 2 is 240, the middle of the screen, and a touch there does not move the
		// player.
		Touch(Host.width / 2);
		Assert.Equal(0f, player.transform.position.x);
		// With both keys held the two steps cancel, yet Rwalk is what plays.
		Host.keys.UnionWith(["a", "l"]);
		Host.Run(1);
		Assert.Equal(0f, player.transform.position.x, 4);
		Assert.Equal("Rwalk", Host.Playing(player));
	}

	[Fact]
	public void WallsAndCreaturesAtTheOutLineSmashNothingAndLoseNoBall()
	{
		LoadMain();
		// The wall's inner face is at x 6.5; the ball's half width of 0.25 puts it 0.25 from
		// contact, about 3 frames away at 5/60 per frame.
		Throw(new Vector3(6, 0, -4), new Vector3(5, 0, 0));
		Host.Run(10);
		Assert.True(Ball().velocity.x < 0);
		// BallOut acts only on objects tagged Ball, so a creature on the line changes nothing.
		Tagged("Enemy").transform.position = new Vector3(0, 0, -11);
		Host.Run(2);
		Assert.DoesNotContain("sound Zmaaash", output.ToString());
		Assert.Equal("0", Text("OnesPlace"));
		Assert.NotNull(Tagged("Player"));
		Assert.Equal(1, Tagged("GameKeeper").GetComponent<GameKeeper>().restBall);
	}
}
