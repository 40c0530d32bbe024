using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The room's switches, bars and pop-ups, and the drag and look controls.</summary>
public class ControlsTests : EngineTest
{
	/// <summary>
	/// The switch shares the room's SoundConfiguration and is named Sound, like the key the tests
	/// read back from PlayerPrefs.
	/// </summary>
	static GameObject SoundSwitch(Room room, out GameObject icon)
	{
		GameObject button = new GameObject("SoundButton");
		icon = new GameObject("SoundOff");
		SoundEnableButton sound = button.AddComponent<SoundEnableButton>();
		sound.name = "Sound";
		sound.disableIcon = icon;
		sound.sound = room.sounds;
		return button;
	}

	[Fact]
	public void SoundSwitchTurnsItsConfigurationOffWithoutWalking()
	{
		Room room = Room.Build();
		GameObject button = SoundSwitch(room, out GameObject icon);
		Frames(1);
		// Floor point (6, 0) lies away from the Player at the origin, so any walk toward the tap
		// would show in the position assert.
		Tap(button, Room.ScreenPoint(6, 0));
		Frames(60);

		Assert.Equal(new Vector3(), room.player.transform.position);
		Assert.True(icon.activeSelf);
		Assert.False(room.sounds.GetComponent<AudioSource>().enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound", 1));
		room.sounds.GetComponent<SoundController>().playSound(new AudioClip { name = "comer" }, new Vector3());
		Assert.Equal(0, Said("sound comer"));
	}

	[Fact]
	public void OnlyClipsThatAnEnabledConfigurationListsArePlayed()
	{
		// Saved before Build, so the first frame starts the switch with sound off.
		PlayerPrefs.SetInt("Sound", 0);
		Room room = Room.Build();
		GameObject button = SoundSwitch(room, out GameObject icon);
		SoundController controller = room.sounds.GetComponent<SoundController>();
		Frames(1);
		Assert.True(icon.activeSelf);
		Assert.False(room.sounds.GetComponent<AudioSource>().enabled);
		// Trace: this call comes while sound is off and plays nothing. The tap then turns sound
		// on, so comer plays once; bomb is missing from soundNames { comer, dormir } and plays
		// nothing.
		controller.playSound(new AudioClip { name = "comer" }, new Vector3());
		Tap(button, Room.ScreenPoint(6, 0));
		controller.playSound(new AudioClip { name = "comer" }, new Vector3());
		controller.playSound(new AudioClip { name = "bomb" }, new Vector3());

		Assert.False(icon.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound", 0));
		Assert.Equal(1, Said("sound comer"));
		Assert.Equal(0, Said("sound bomb"));
	}

	static OptionBar Bar(out GameObject shown)
	{
		GameObject bar = new GameObject("OptionBar");
		bar.AddComponent<RectTransform>();
		OptionBar options = bar.AddComponent<OptionBar>();
		// The asserts expect anchorMax.y to step by this much per frame: -1 shut, -0.5 after one
		// frame of opening, and 1 within ten more.
		options.velocity = 0.5f;
		shown = new GameObject("Option");
		options.objectsToShow = new GameObject[] { shown };
		return options;
	}

	[Fact]
	public void OptionBarSlidesOpenThenShutWithoutWalking()
	{
		Room room = Room.Build();
		OptionBar bar = Bar(out GameObject shown);
		RectTransform slide = bar.GetComponent<RectTransform>();
		GameObject button = new GameObject("Options");
		button.AddComponent<OptionBarButton>().bar = bar;
		Frames(1);
		Assert.Equal(-1, slide.anchorMax.y);
		Tap(button, Room.ScreenPoint(6, 0));
		Frames(1);
		Assert.Equal(-0.5f, slide.anchorMax.y);
		Assert.True(shown.activeSelf);

		Frames(10);
		Assert.Equal(1, slide.anchorMax.y);
		Assert.True(shown.activeSelf);
		Tap(button, Room.ScreenPoint(6, 0));
		Assert.False(shown.activeSelf);
		Frames(10);
		Assert.Equal(-1, slide.anchorMax.y);
		Assert.Equal(new Vector3(), room.player.transform.position);
	}

	[Fact]
	public void TapOnTheOptionBarWhileItSlidesIsIgnored()
	{
		OptionBar bar = Bar(out GameObject shown);
		GameObject button = new GameObject("Games");
		button.AddComponent<OptionBarButtonJuegos>().bar = bar;
		Frames(1);
		Tap(button, new Vector3());
		// The second tap comes while the bar is still sliding open, so it is expected to change
		// nothing, and the bar ends open.
		Tap(button, new Vector3());
		Frames(10);

		Assert.Equal(1, bar.GetComponent<RectTransform>().anchorMax.y);
		Assert.True(shown.activeSelf);
	}

	[Fact]
	public void CoinsAreLoadedAddedSubtractedAndSaved()
	{
		PlayerPrefs.SetInt("Coins", 30);
		CoinsScript coins = new GameObject("Coins").AddComponent<CoinsScript>();
		GameObject shown = new GameObject("CoinsText");
		Text text = shown.AddComponent<Text>();
		shown.AddComponent<ShowCoins>();
		Frames(1);
		Assert.Equal("30", text.text);
		coins.add(20);
		// 30 loaded, plus 20, minus 5, gives 45, which is saved under Coins at once.
		coins.substract(5);

		Assert.Equal(45, coins.amount());
		Assert.Equal(45, PlayerPrefs.GetInt("Coins", 0));
		shown.GetComponent<ShowCoins>().updateCoins();
		Assert.Equal("45", text.text);
	}

	[Fact]
	public void PopUpGrowsWheneverItIsEnabled()
	{
		GameObject popUp = new GameObject("PopUp");
		GrowingAnimation growing = popUp.AddComponent<GrowingAnimation>();
		growing.min = 0.5f;
		growing.max = 1;
		growing.velocity = 0.2f;
		popUp.SetActive(false);
		// Re-enabling resets the scale to min before any frame. Each frame then adds velocity, 0.5
		// to 0.7, and the later frames stop at max, 1.
		popUp.SetActive(true);
		Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), popUp.transform.localScale);
		Frames(1);
		Assert.Equal(0.7f, popUp.transform.localScale.x, 5);
		Frames(5);
		Assert.Equal(new Vector3(1, 1, 1), popUp.transform.localScale);
	}

	static GameObject Walker()
	{
		GameObject walker = new GameObject("Walker");
		walker.AddComponent<Animator>();
		CharacterController controller = walker.AddComponent<CharacterController>();
		controller.movingVelocity = 0.5f;
		controller.rotateVelocity = 5;
		// The offsets are dead zones in pixels: the pointer must pass 20 pixels from the press
		// point before the walker moves or turns.
		controller.movingOffset = 20;
		controller.rotateOffset = 20;
		return walker;
	}

	[Fact]
	public void DragWalksForwardAndTurnsUntilLetGo()
	{
		GameObject walker = Walker();
		Engine.Press(null, new Vector3(400, 300, 0));
		Frames(1);
		Engine.Move(new Vector3(400, 400, 0));
		// Trace: the pointer stays 100 pixels above the press point, so each of two frames walks
		// 0.5 forward, giving z = 1. Then 50 pixels to the right turns 5 degrees a frame, 10 in
		// two.
		Frames(2);
		Assert.Equal(1, walker.transform.position.z, 5);
		Engine.Move(new Vector3(450, 300, 0));
		Frames(2);
		Assert.Equal(10, walker.transform.localEulerAngles.y, 3);
		Engine.Release();
		Frames(1);
		Vector3 stopped = walker.transform.position;
		float turned = walker.transform.localEulerAngles.y;
		Frames(5);

		Assert.Equal(stopped, walker.transform.position);
		Assert.Equal(turned, walker.transform.localEulerAngles.y);
	}

	[Fact]
	public void DragInsideTheDeadZoneMovesNothing()
	{
		GameObject walker = Walker();
		Engine.Press(null, new Vector3(400, 300, 0));
		Frames(1);
		Engine.Move(new Vector3(415, 285, 0));
		Frames(5);

		Assert.Equal(new Vector3(), walker.transform.position);
		Assert.Equal(0, walker.transform.localEulerAngles.y, 3);
	}

	[Fact]
	public void MouseLookTurnsBothAxesWithinThePitchLimits()
	{
		GameObject looker = new GameObject("Camera");
		looker.AddComponent<MouseLook>();
		Frames(1);
		Engine.Move(new Vector3(10, 2, 0));
		// The pointer moves from (0, 0) to (10, 2), so Mouse X reads 1 and Mouse Y 0.2. At the 15
		// degrees per unit the asserts expect, that gives 15 of yaw and 3 of pitch up, shown as
		// 357.
		Frames(1);
		Assert.Equal(15, looker.transform.localEulerAngles.y, 3);
		Assert.Equal(360 - 3, looker.transform.localEulerAngles.x, 3);
		Engine.Move(new Vector3(10, 200, 0));
		// Mouse Y now reads 19.8, about 297 degrees, which the pitch limit holds at 60, shown as
		// 300.
		Frames(1);

		Assert.Equal(360 - 60, looker.transform.localEulerAngles.x, 3);
		Assert.Equal(15, looker.transform.localEulerAngles.y, 3);
	}

	[Fact]
	public void MouseLookOnOneAxisLeavesTheOther()
	{
		MouseLook yaw = new GameObject("Yaw").AddComponent<MouseLook>();
		yaw.axes = MouseLook.RotationAxes.MouseX;
		MouseLook pitch = new GameObject("Pitch").AddComponent<MouseLook>();
		pitch.axes = MouseLook.RotationAxes.MouseY;
		pitch.minimumY = -10;
		Frames(1);
		Engine.Move(new Vector3(10, -10, 0));
		// Mouse X 1 turns the yaw object 15 degrees. Mouse Y -1 would pitch 15 down, but minimumY
		// holds it at 10.
		Frames(1);

		Assert.Equal(15, yaw.transform.localEulerAngles.y, 3);
		Assert.Equal(0, yaw.transform.localEulerAngles.x, 3);
		Assert.Equal(10, pitch.transform.localEulerAngles.x, 3);
		Assert.Equal(0, pitch.transform.localEulerAngles.y, 3);
	}
}
