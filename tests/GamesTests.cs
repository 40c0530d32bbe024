/*
 * Runs the boat game and the plane game end to end. Level builds the score, timer, final texts,
 * final panel, coins and sound objects that both games share, and BoatGame or PlaneGame adds one
 * game's scripts, prefabs and generator on top. The tests then step frames and tap, swipe or send
 * trigger messages. Thrown and Met wait frame by frame until a generator has spawned something, so
 * assertions hang on spawning and not on fixed frame counts. Sounds are checked through the
 * written "sound <clip>" lines and saved coins through PlayerPrefs.
 */
using System.Linq;
using Object = UnityEngine.Object;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The boat game and the plane game, on the objects that their scripts look up.</summary>
public class GamesTests : EngineTest
{
	/// <summary>
	/// Final panel, hidden until a round ends; the boat controller and the plane's player script
	/// both get it.
	/// </summary>
	GameObject panel;
	/// <summary>
	/// Both final texts are expected to show the round's score.
	/// </summary>
	Text score, timer, finalText, finalText1;

	/// <summary>Score, timer, final panel, coins and sounds, as both games' levels hold them.</summary>
	void Level(params string[] clips)
	{
		score = new GameObject("Score").AddComponent<Text>();
		timer = new GameObject("Timer").AddComponent<Text>();
		finalText = new GameObject("FinalText").AddComponent<Text>();
		finalText1 = new GameObject("FinalText1").AddComponent<Text>();
		panel = new GameObject("FinalPanel");
		// Tests read the panel's activeSelf to tell whether the round has ended.
		panel.SetActive(false);
		new GameObject("Coins").AddComponent<CoinsScript>();
		GameObject sounds = new GameObject("SoundController");
		sounds.AddComponent<SoundController>();
		// The configuration gets the clip names and an empty AudioSource array; playback is
		// checked by counting the written sound lines.
		SoundConfiguration configuration = sounds.AddComponent<SoundConfiguration>();
		(configuration.name, configuration.soundNames, configuration.soundsComponents) = ("Sound", clips, new AudioSource[0]);
	}

	/// <summary>
	/// Registers the object with the engine as a prefab; its Collider also makes spawned copies
	/// visible to Met and to the FindObjectsOfType&lt;Collider&gt; checks.
	/// </summary>
	static GameObject Prefab(string name, string tag)
	{
		GameObject prefab = new GameObject(name) { tag = tag };
		prefab.AddComponent<Collider>();
		Engine.Prefab(prefab);
		return prefab;
	}

	/// <summary>Frames pass until the generator has made an item of that kind.</summary>
	static T Thrown<T>() where T : Component
	{
		// Gives up after 1000 frames (20 s at 0.02 s a frame) and returns null, so a generator
		// that never spawns fails the test instead of hanging it.
		for (int frame = 0; frame < 1000 && Object.FindObjectOfType<T>() == null; frame++)
			Frames(1);
		return Object.FindObjectOfType<T>();
	}

	/// <summary>
	/// Two hearts mean a second bomb tapped ends the round. The generator's rangeX -3..3 and rangeZ
	/// 8..10 set where items start, and the target at (0,5,0) is why a thrown carrot's y rises and
	/// z falls in its first frame.
	/// </summary>
	Image[] BoatGame(float gameTime)
	{
		Level("coin", "bomb");
		score.gameObject.AddComponent<BoatGameScore>();
		(score.GetComponent<BoatGameScore>().finalPanelText, score.GetComponent<BoatGameScore>().finalPanelText1) = (finalText, finalText1);
		timer.gameObject.AddComponent<BoatGameTimeController>().gameTime = gameTime;
		new GameObject("GameController").AddComponent<BoatGameController>().panel = panel;
		Image[] hearts = { new GameObject("Heart0").AddComponent<Image>(), new GameObject("Heart1").AddComponent<Image>() };
		BoatGameLivesController lives = new GameObject("Lives").AddComponent<BoatGameLivesController>();
		(lives.orderLives, lives.fullLive, lives.emptyLive) = (hearts, new Sprite { name = "full" }, new Sprite { name = "empty" });
		// The first carrot picked is expected to turn on BoatCarrot0.
		new GameObject("Boat").AddComponent<BoatGameCarrotsPicked>().carrotsInBoat = new[] { new GameObject("BoatCarrot0"), new GameObject("BoatCarrot1") };

		GameObject carrot = Prefab("Carrot", "Untagged");
		carrot.AddComponent<Rigidbody>();
		// Clip names become the written sound lines, such as "sound coin".
		carrot.AddComponent<BoatGameCarrot>().coin = new AudioClip { name = "coin" };
		GameObject bomb = Prefab("Bomb", "Untagged");
		bomb.AddComponent<Rigidbody>();
		bomb.AddComponent<BoatGameBomb>().bomb = new AudioClip { name = "bomb" };
		BoatObjectGenerator generator = new GameObject("Generator").AddComponent<BoatObjectGenerator>();
		(generator.carrot, generator.bomb, generator.generationGap) = (carrot, bomb, 0.5f);
		(generator.rangeX, generator.rangeZ, generator.targetPosition) = (new Vector2(-3, 3), new Vector2(8, 10), new Vector3(0, 5, 0));
		return hearts;
	}

	[Fact]
	public void BoatGameCarrotsScoreAndBombsTakeHeartsUntilTheRoundEnds()
	{
		// 60 s is long enough that the bombs, not the timer, end this round.
		Image[] hearts = BoatGame(60);
		BoatGameCarrot carrot = Thrown<BoatGameCarrot>();
		Vector3 thrownFrom = carrot.transform.position;
		Frames(1);
		Assert.True(carrot.transform.position.y > thrownFrom.y);
		Assert.True(carrot.transform.position.z < thrownFrom.z);
		// Tapping destroys the carrot, so the bool cast of its component turns false.
		Tap(carrot.gameObject, new Vector3());
		Assert.False((bool)carrot);
		Assert.Equal("1", score.text);
		Assert.True(Object.FindObjectOfType<BoatGameCarrotsPicked>().carrotsInBoat[0].activeSelf);
		Assert.Equal(1, Said("sound coin"));

		// The first bomb empties the last heart, leaving the first full and the panel still
		// hidden.
		Tap(Thrown<BoatGameBomb>().gameObject, new Vector3());
		Assert.Equal(new[] { "full", "empty" }, System.Array.ConvertAll(hearts, heart => heart.sprite.name));
		Assert.False(panel.activeSelf);
		Tap(Thrown<BoatGameBomb>().gameObject, new Vector3());
		Assert.Equal("empty", hearts[0].sprite.name);
		Assert.Equal(2, Said("sound bomb"));
		Assert.True(panel.activeSelf);
		// Both final texts show the score of 1, and the same 1 is saved under Coins.
		Assert.Equal(("1", "1"), (finalText.text, finalText1.text));
		Assert.Equal(1, PlayerPrefs.GetInt("Coins", 0));
		GameObject bomb = Object.FindObjectOfType<BoatObjectGenerator>().bomb;
		// The generator has stopped, so a bomb is made by hand to check that a tap after the end
		// leaves the saved coins at 1.
		Tap(Object.Instantiate(bomb, new Vector3(), bomb.transform.rotation), new Vector3());
		Assert.Equal(1, PlayerPrefs.GetInt("Coins", 0));
		string timeLeft = timer.text;

		// 300 frames (6 s) is far past the 0.5 gap, yet no item appears and the timer text stays
		// frozen.
		Frames(300);
		Assert.Null(Object.FindObjectOfType<BoatGameCarrot>());
		Assert.Null(Object.FindObjectOfType<BoatGameBomb>());
		Assert.Equal(timeLeft, timer.text);
	}

	[Fact]
	public void BoatGameTimerShowsWholeSecondsAndEndsTheRound()
	{
		BoatGame(2);
		// gameTime 2 minus 30 frames (0.6 s) leaves 1.4 s, shown truncated as "1"; after 80 more
		// frames, 2.2 s in all, time has run out.
		Frames(30);
		Assert.Equal("1", timer.text);
		Assert.False(panel.activeSelf);
		Frames(80);

		Assert.True(panel.activeSelf);
		// Nothing was caught, so the final score is 0.
		Assert.Equal("0", finalText.text);
		Frames(300);
		Assert.Null(Object.FindObjectOfType<BoatGameCarrot>());
		Assert.Null(Object.FindObjectOfType<BoatGameBomb>());
	}

	/// <summary>
	/// Lanes at x -2, 0 and 2 are shared by both obstacle generators and the player, so obstacles
	/// arrive where the player can be; they start at z 30.
	/// </summary>
	PlanePlayerMovement PlaneGame(float gameTime, out GameObject plane)
	{
		Level("coin", "lose");
		score.gameObject.AddComponent<PlaneGameScore>();
		(score.GetComponent<PlaneGameScore>().finalPanelText, score.GetComponent<PlaneGameScore>().finalPanelText1) = (finalText, finalText1);
		timer.gameObject.AddComponent<PlaneGameTimeController>().gameTime = gameTime;
		float[] lanes = { -2, 0, 2 };
		GameObject good = Prefab("Coin", "GoodObstacle");
		good.AddComponent<PlaneObjectMovementToPlayer>();
		GameObject bad = Prefab("Cloud", "BadObstacle");
		bad.AddComponent<PlaneObjectMovementToPlayer>();
		PlaneObstacleGenerator generator = new GameObject("Generator").AddComponent<PlaneObstacleGenerator>();
		(generator.generationGap, generator.fixedPositionsQuant) = (0.5f, 3);
		(generator.goodObstacles, generator.goodFixedPositions, generator.goodObstclInitPos) = (new[] { good }, lanes, new Vector3(0, 1, 30));
		(generator.badObstacles, generator.badFixedPositions, generator.badObstclInitPos) = (new[] { bad }, lanes, new Vector3(0, 1, 30));

		// Avion is separate from Player: a crash hides it, a timed end leaves it shown.
		plane = new GameObject("Avion");
		GameObject player = new GameObject("Player");
		PlanePlayerMovement movement = player.AddComponent<PlanePlayerMovement>();
		(movement.fixedPositions, movement.movingVelocity, movement.moveActionDistance) = (lanes, 0.5f, 50);
		PlanePlayerScript script = player.AddComponent<PlanePlayerScript>();
		(script.Avion, script.LoosePanel) = (plane, panel);
		(script.coin, script.lose) = (new AudioClip { name = "coin" }, new AudioClip { name = "lose" });
		return movement;
	}

	/// <summary>
	/// Presses at (400,300), waits a frame, drags to toX and releases, then gives the player 10
	/// frames to slide; toX 300 drags 100 px left, 500 drags 100 px right.
	/// </summary>
	static void Swipe(float toX)
	{
		Engine.Press(null, new Vector3(400, 300, 0));
		Frames(1);
		Engine.Move(new Vector3(toX, 300, 0));
		Engine.Release();
		Frames(10);
	}

	/// <summary>Frames pass until an item with that tag is on its way.</summary>
	static Collider Met(string tag)
	{
		// Polls up to 1000 frames for any collider with the tag, including one already in the
		// scene, and returns null if none shows.
		for (int frame = 0; frame < 1000; frame++) {
			Collider met = Object.FindObjectsOfType<Collider>().FirstOrDefault(item => item.tag == tag);
			if (met != null)
				return met;
			Frames(1);
		}
		return null;
	}

	[Fact]
	public void PlaneGameSwipesCollectsAndCrashes()
	{
		PlanePlayerMovement movement = PlaneGame(60, out GameObject plane);
		// A left swipe from the middle lane must land exactly on -2.
		Swipe(300);
		Assert.Equal(-2, movement.transform.position.x);

		Collider good = Met("GoodObstacle");
		float z = good.transform.position.z;
		Frames(10);
		// In 10 frames (0.2 s) the obstacle moves 1.2 toward the player, 6 units a second,
		// compared to three decimals.
		Assert.Equal(z - 1.2f, good.transform.position.z, 3);
		// The trigger is sent by hand, since nothing here brings the obstacle into the player.
		movement.gameObject.SendMessage("OnTriggerEnter", good);
		Frames(1);
		Assert.False((bool)good);
		Assert.Equal("1", score.text);
		Assert.Equal(1, Said("sound coin"));

		// A bad obstacle ends the round at once: plane hidden, lose sound once, panel shown.
		movement.gameObject.SendMessage("OnTriggerEnter", Met("BadObstacle"));
		Assert.False(plane.activeSelf);
		Assert.Equal(1, Said("sound lose"));
		Assert.True(panel.activeSelf);
		Assert.Equal(("1", "1"), (finalText.text, finalText1.text));
		Assert.Equal(1, PlayerPrefs.GetInt("Coins", 0));
		string timeLeft = timer.text;
		// Within two frames no collider is left, spawned obstacles included, and none appears over
		// the next 100.
		Frames(2);
		Assert.Empty(Object.FindObjectsOfType<Collider>());
		Frames(100);
		Assert.Empty(Object.FindObjectsOfType<Collider>());
		Assert.Equal(timeLeft, timer.text);
		// Swipes after the end no longer move the player.
		Swipe(500);
		Assert.Equal(-2, movement.transform.position.x);
	}

	[Fact]
	public void PlaneStaysInTheEndLaneAndSwipesOnAfterIt()
	{
		PlanePlayerMovement movement = PlaneGame(60, out _);
		Swipe(500);
		// A second right swipe at the end lane keeps x at 2 instead of going past it.
		Swipe(500);
		Assert.Equal(2, movement.transform.position.x);
		// A 30 px drag is under the swipe distance and is ignored.
		Swipe(430);
		Assert.Equal(2, movement.transform.position.x);
		Swipe(300);
		Assert.Equal(0, movement.transform.position.x);
		// Two separate taps at 400 and then at 300, each pressed and released in place, must not
		// count as one 100 px swipe.
		Tap(null, new Vector3(400, 300, 0));
		Frames(5);
		Tap(null, new Vector3(300, 300, 0));
		Frames(10);

		Assert.Equal(0, movement.transform.position.x);
	}

	[Fact]
	public void PlaneGameTimerEndsTheRound()
	{
		PlaneGame(1, out GameObject plane);
		// gameTime 1: after 40 frames (0.8 s) the round still runs; 30 more reach 1.4 s and end
		// it.
		Frames(40);
		Assert.False(panel.activeSelf);
		Frames(30);

		Assert.True(panel.activeSelf);
		// A timed end leaves the plane shown, unlike a crash.
		Assert.True(plane.activeSelf);
		Assert.Equal("0", finalText.text);
		Frames(2);
		Assert.Empty(Object.FindObjectsOfType<Collider>());
	}
}
