// The host's part that Unity's scene files would play: the scenes intro, title and main, built from the
// project's classes with blank art, and the title's start button.
using UnityEngine;

/// <summary>
/// Host.Load clears the scene's objects and then runs the builder registered under that name, so
/// Register has to come before any Load.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// These are set only when the title is built; calling StartButton before that finds them null.
	/// </summary>
	static GameObject banner, fade;

	public static void Register()
	{
		Host.Scene("intro", () => Host.Add("CiController", "Untagged", new Vector3(0, 0, 0), new CiController()));
		Host.Scene("title", () =>
		{
			fade = Host.Add("FadeIn", "Untagged", new Vector3(0, 0, 0), new FadeIn { fadeInfadeOutY = 0.1f });
			banner = Host.Add("Banner", "Untagged", new Vector3(0, 3, 0), new Banner());
		});
		Host.Scene("main", BuildMain);
	}

	// The title's start button, in Unity a UI button wired in the scene.
	public static void StartButton()
	{
		// SendMessage throws when the object has no behaviour with that method; in the tests the
		// banner is gone one frame later and main loads within 70 frames.
		banner.SendMessage("BannerDestroy");
		fade.SendMessage("fadeIn");
	}

	/// <summary>
	/// The box is axis-aligned and centred on its object: Box(14, 20, 2) at z -11 covers x -7 to 7
	/// and z -12 to -10.
	/// </summary>
	static BoxCollider Box(float x, float y, float z) => new BoxCollider { size = new Vector3(x, y, z) };

	/// <summary>
	/// The clips are blank; what matters is the names, since Animation.Play returns false for a
	/// name that was not added.
	/// </summary>
	static Animation Clips(params string[] names)
	{
		var animation = new Animation();
		foreach (var name in names) animation.AddClip(new AnimationClip(), name);
		return animation;
	}

	/// <summary>
	/// A prefab that stays out of the scene until copied; drag 5 multiplies its velocity by 1 -
	/// 5/60, about 0.92, each frame.
	/// </summary>
	static GameObject Enemy(MonoBehaviour move) =>
		Host.Prefab("Enemy", "Enemy", move, new Rigidbody { drag = 5 }, Box(1, 2, 1), Clips("Born", "Walk", "Death"));

	static void Sound(string tag, float volume)
	{
		var sound = Host.Add(tag, tag, new Vector3(0, 0, 0), new AudioSource(), new SoundController {
			zmaaashSE = new AudioClip { name = "Zmaaash" },
			exBallSE = new AudioClip { name = "ExBall" },
			ballHitSE = new AudioClip { name = "BallHitSE" } });
		// Setting the volume prints a volume line; the tests expect these to read 0 and 1 after
		// the game ends.
		sound.GetComponent<AudioSource>().volume = volume;
	}

	static void Digit(string tag, float x, params Component[] counter)
	{
		// Result moves the digit from (x, 5, 12) to (x, 5, 2); only OnesPlace gets the counter,
		// which writes the other two by tag.
		var digit = Host.Add(tag, tag, new Vector3(x, 5, 12), [.. counter, new TextMesh(), new Result { resultPos = new Vector3(x, 5, 2) }]);
		// The TextMesh starts empty, so this prints a text line.
		digit.GetComponent<TextMesh>().text = "0";
	}

	// The player near z -8 with the ball generator just in front, creatures around z +8, walls at x -7
	// and 7, and the line that loses a ball at z -11.
	static void BuildMain()
	{
		var blood = Host.Prefab("Blood", "Untagged", new Blood());
		GameObject a = Enemy(new EnemyMoveA { bloodPrefab = blood }), b = Enemy(new EnemyMoveB { bloodPrefab = blood }),
			c = Enemy(new EnemyMoveC { bloodPrefab = blood }), d = Enemy(new EnemyMoveD { bloodPrefab = blood }),
			f = Enemy(new EnemyMoveF { bloodPrefab = blood });
		Host.Add("CameraDM", "CameraDM", new Vector3(0, 10, 0), new CameraMove { posRange = 0.5f });
		// The player has a box but no rigidbody, so physics never moves it and it meets only boxes
		// that do move.
		Host.Add("Player", "Player", new Vector3(0, 0, -8), Box(3, 2, 1), Clips("Idle", "Rwalk", "Lwalk", "BallHit", "PlayerDeath"),
			new PlayerController { move = 0.1f, barricadePrefab = Host.Prefab("Barricade", "Untagged", Box(3, 2, 1)) });
		var ball = Host.Prefab("Ball", "Ball", new BallController(), new Rigidbody(), Box(0.5f, 0.5f, 0.5f));
		var generator = Host.Add("BallGenerator", "BallGenerator", new Vector3(0, 0, -6.5f),
			new BallGenerator { ballprefab = ball, exballEFFprefab = Host.Prefab("ExBallEFF", "Untagged", new EffDestroy()) });
		// Only this copy is in play at the start; the ball prefab itself never enters the scene.
		Object.Instantiate(ball, generator.transform.position, generator.transform.rotation);
		// E reuses a, and EEX reuses b.
		Host.Add("EnemyGenerator", "EnemyGenerator", new Vector3(0, 0, 8), new EnemyGenerator {
			enemyAprefab = a, enemyBprefab = b, enemyCprefab = c, enemyDprefab = d, enemyEprefab = a, enemyFprefab = f,
			enemyAEXprefab = a, enemyBEXprefab = b, enemyCEXprefab = c, enemyDEXprefab = d, enemyEEXprefab = b, enemyFEXprefab = f,
			enemyLimit = 25 });
		Host.Add("GameKeeper", "GameKeeper", new Vector3(0, 0, -10), new GameKeeper { restBall = 1,
			endBonusPrefab = Host.Prefab("EndBonus", "Untagged", new EndBonus { posz = -10, posLimit = 16 }, Box(14, 4, 1)) });
		Sound("SoundController", 1);
		Sound("SoundControllerMax", 0);
		Digit("OnesPlace", 1, new OnesPlace());
		Digit("TensPlace", 0);
		Digit("HundredsPlace", -1);
		Host.Add("Result", "Result", new Vector3(0, 5, 14), new Result { resultPos = new Vector3(0, 5, 4) });
		Host.Add("HighScore", "HighScore", new Vector3(0, 5, 0), new HighScore(), new TextMesh());
		// Without a rigidbody, this line meets only moving boxes.
		Host.Add("BallOut", "Untagged", new Vector3(0, 0, -11), new BallOut(), Box(14, 20, 2));
		// The inner faces of the walls are at x -6.5 and 6.5, and the walls run from z -20 to 20.
		Host.Add("Wall", "Untagged", new Vector3(-7, 0, 0), Box(1, 20, 40));
		Host.Add("Wall", "Untagged", new Vector3(7, 0, 0), Box(1, 20, 40));
	}
}
