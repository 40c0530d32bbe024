/*
 * Plays Unity's part for the room (level "Juego"): builds its objects the way the scene wires
 * them. The art is blank placeholders: a named Texture2D, a named AudioClip.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds what a host reads or presses after Build; Build sets every field once, and nothing in this
/// class changes them later.
/// </summary>
public class Room
{
	public GameObject player, eatButton, sleepButton, chest, chestCover;
	public GameObject[] carrots;
	public Animator animator;
	public UtilityBar hunger, energy;
	public SoundConfiguration sounds;
	public RectTransform hungerFill, levelFill;
	public Image hungerIcon;
	public Text levelText, coinsText;

	/// <summary>The camera looks straight down from this height onto the floor at y 0.</summary>
	const float cameraHeight = 20;

	/// <summary>
	/// Each object joins the scene as it is constructed, and AddComponent runs Awake and OnEnable
	/// at once, before the assignments that follow it. Start runs only on the first Engine.Frame,
	/// when wiring such as eat.carrots or the LevelBar's levelText is already in place.
	/// </summary>
	public static Room Build()
	{
		Room room = new Room();
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, cameraHeight, 0);
		// Turning 90 degrees about x points the camera's forward down the -y axis and its screen
		// up along +z. Screen x therefore follows world x and screen y follows world z, as
		// ScreenPoint assumes.
		camera.transform.rotation = Quaternion.Euler(new Vector3(90, 0, 0));
		camera.AddComponent<Camera>();
		camera.AddComponent<TouchController>();

		// The renderer that Model returns is not needed here; only the Animator, whose object is
		// the Player, is kept.
		Model(out room.animator);
		room.player = room.animator.gameObject;
		room.player.AddComponent<MoveOnMouseClick>();

		room.hunger = Bar("Hunger", out room.hungerFill, out room.hungerIcon);
		// The energy bar's fill and icon are dropped, so only hunger can be read back through
		// Shown.
		room.energy = Bar("Energy", out _, out _);
		room.levelText = new GameObject("LevelText").AddComponent<Text>();
		GameObject levelBar = new GameObject("LevelBar");
		room.levelFill = levelBar.AddComponent<RectTransform>();
		levelBar.AddComponent<LevelBar>().levelText = room.levelText;
		new GameObject("Coins").AddComponent<CoinsScript>();
		GameObject coinsText = new GameObject("CoinsText");
		room.coinsText = coinsText.AddComponent<Text>();
		coinsText.AddComponent<ShowCoins>();

		GameObject sounds = new GameObject("SoundController");
		sounds.AddComponent<SoundController>();
		room.sounds = sounds.AddComponent<SoundConfiguration>();
		room.sounds.name = "Sound";
		room.sounds.soundNames = new string[] { "comer", "dormir" };
		room.sounds.soundsComponents = new AudioSource[] { sounds.AddComponent<AudioSource>() };

		room.carrots = new GameObject[3];
		for (int i = 0; i < room.carrots.Length; i++)
			room.carrots[i] = new GameObject("Carrot" + i);
		room.eatButton = new GameObject("ButtonEat");
		// The example presses the eat button at ScreenPoint(4, 4), the screen point over this
		// floor position.
		room.eatButton.transform.position = new Vector3(4, 0, 4);
		ButtonEat eat = room.eatButton.AddComponent<ButtonEat>();
		eat.carrots = room.carrots;
		eat.bar = room.hunger;
		eat.comer = new AudioClip { name = "comer" };

		room.sleepButton = new GameObject("ButtonSleep");
		room.sleepButton.transform.position = new Vector3(-12, 0, -14);
		ButtonSleep sleep = room.sleepButton.AddComponent<ButtonSleep>();
		sleep.bar = room.energy;
		sleep.dormir = new AudioClip { name = "dormir" };

		room.chestCover = new GameObject("ChestCover");
		room.chest = new GameObject("Chest");
		room.chest.transform.position = new Vector3(2, 0, -5);
		ChestScript chest = room.chest.AddComponent<ChestScript>();
		chest.chestCover = room.chestCover;
		chest.openchest = new AudioClip { name = "openchest" };
		return room;
	}

	/// <summary>The Player, tagged and animated, and its model, which PlayerSkin textures.</summary>
	public static SkinnedMeshRenderer Model(out Animator animator)
	{
		GameObject player = new GameObject("Player") { tag = "Player" };
		animator = player.AddComponent<Animator>();
		GameObject model = new GameObject("Model");
		SkinnedMeshRenderer renderer = model.AddComponent<SkinnedMeshRenderer>();
		model.AddComponent<PlayerSkin>().textures = new Texture[] { new Texture2D { name = "Boy" }, new Texture2D { name = "Girl" } };
		return renderer;
	}

	/// <summary>
	/// Every bar, energy as well, gets its own icon object and a clip named hungry. Its fill is the
	/// RectTransform that replaces the bar's plain Transform.
	/// </summary>
	static UtilityBar Bar(string name, out RectTransform fill, out Image icon)
	{
		icon = new GameObject(name + "Icon").AddComponent<Image>();
		GameObject bar = new GameObject(name + "Bar");
		fill = bar.AddComponent<RectTransform>();
		UtilityBar utility = bar.AddComponent<UtilityBar>();
		utility.name = name;
		utility.icon = icon;
		utility.hungry = new AudioClip { name = "hungry" };
		return utility;
	}

	/// <summary>The screen point over a point of the floor.</summary>
	public static Vector3 ScreenPoint(float x, float z)
	{
		// Half the 600-pixel screen height covers the 30-degree half view, so at height 20 one
		// floor unit spans 300 / (20 x tan 30°) ≈ 25.98 pixels. ScreenPoint(4, 4) gives about
		// (503.9, 403.9), the inverse of Camera.ScreenPointToRay for this camera.
		float pixelsPerUnit = 300 / (cameraHeight * (float)System.Math.Tan(System.Math.PI / 6));
		return new Vector3(400 + x * pixelsPerUnit, 300 + z * pixelsPerUnit, 0);
	}

	/// <summary>The value that the bar's fill shows: anchorMin.x is 0.81 - 0.81 x value / 100.</summary>
	public static float Shown(RectTransform fill) => (0.81f - fill.anchorMin.x) / 0.81f * 100;
}
