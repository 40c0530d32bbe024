/*
 * Tests the room that Room.Build puts together: floor taps walk the player, the eat and sleep
 * buttons walk the player over and refill a need bar, the bars drain into PlayerPrefs, level steps
 * add up to a new player level, and a daily chest pays coins. Room.ScreenPoint gives the screen
 * point for a spot in the room, and Room.Shown reads a bar's value back from its RectTransform.
 * Saved values are set before the first frame so the room's scripts start from them.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>The room's jobs, on the room that the example builds.</summary>
public class RoomTests : EngineTest
{
	/// <summary>
	/// The player's local +z in world space, used to check which way it faces.
	/// </summary>
	static Vector3 Forward(GameObject obj) => obj.transform.rotation * new Vector3(0, 0, 1);

	[Fact]
	public void TapOnTheFloorWalksThePlayerThere()
	{
		Room room = Room.Build();
		Frames(1);
		// Tapping the floor at (6,0) turns the player to face +x and starts Walk; it stops with x
		// between 5 and 5.1 and Walk off.
		Tap(null, Room.ScreenPoint(6, 0));
		Frames(1);

		Assert.Equal(1, Forward(room.player).x, 3);
		Assert.True(room.animator.GetBool("Walk"));
		Frames(100);
		Assert.InRange(room.player.transform.position.x, 5f, 5.1f);
		Assert.Equal(0, room.player.transform.position.z, 3);
		Assert.False(room.animator.GetBool("Walk"));
	}

	[Fact]
	public void EatButtonWalksThePlayerThereAndFeedsIt()
	{
		Room room = Room.Build();
		// Hunger starts at 50; after the meal the bar shows 67.
		PlayerPrefs.SetFloat("barHunger", 50);
		Frames(1);
		Tap(room.eatButton, Room.ScreenPoint(4, 4));
		Frames(250);

		Assert.True(Vector3.Distance(room.player.transform.position, room.eatButton.transform.position) <= 1);
		Assert.True(room.animator.GetBool("Pick"));
		// Exactly one carrot is hidden: the one eaten.
		Assert.Single(room.carrots, carrot => !carrot.activeSelf);
		Assert.Equal(67, Room.Shown(room.hungerFill), 3);
		Assert.Contains("sound comer", output.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt("BarsLevel", 0));
	}

	[Fact]
	public void AnEmptyPlateStillGivesTheLevelStepAndTheCarrotGrowsBack()
	{
		Room room = Room.Build();
		ButtonEat eat = room.eatButton.GetComponent<ButtonEat>();
		// One carrot and regenerateTime 10 make the plate empty after the first meal.
		eat.carrots = new GameObject[] { room.carrots[0] };
		eat.regenerateTime = 10;
		Frames(1);
		Tap(room.eatButton, Room.ScreenPoint(4, 4));
		Frames(250);
		// The second tap finds the plate empty: no second eat sound, yet BarsLevel still rises to
		// 2.
		Tap(room.eatButton, Room.ScreenPoint(4, 4));
		Frames(5);

		Assert.Equal(2, PlayerPrefs.GetInt("BarsLevel", 0));
		Assert.Equal(1, Said("sound comer"));
		Assert.False(room.carrots[0].activeSelf);
		// The carrot is back by 655 frames (13.1 s) after the first meal.
		Frames(400);
		Assert.True(room.carrots[0].activeSelf);
	}

	[Fact]
	public void SleepButtonPutsThePlayerToSleepUntilTheFloorIsTapped()
	{
		Room room = Room.Build();
		PlayerPrefs.SetFloat("barEnergy", 50);
		Frames(1);
		Tap(room.sleepButton, Room.ScreenPoint(0, 0));
		Frames(400);

		Vector3 bed = room.player.transform.position;
		// The bed sits near (-14, 0, -16.5).
		Assert.True(Vector3.Distance(bed, new Vector3(-14, 0, -16.5f)) <= 1);
		Assert.Contains("sound dormir", output.ToString());
		Assert.True(room.animator.GetBool("Sleep"));
		Assert.Equal(1, PlayerPrefs.GetInt("BarsLevel", 0));
		float rested = Room.Shown(room.energy.GetComponent<RectTransform>());
		Frames(50);
		float moreRested = Room.Shown(room.energy.GetComponent<RectTransform>());
		// While asleep, energy rises by 10 over 50 frames (1 s).
		Assert.Equal(rested + 10, moreRested, 1);

		// A floor tap wakes the player, and energy then stays where it was.
		Tap(null, Room.ScreenPoint(0, 0));
		Frames(2);
		Assert.False(room.animator.GetBool("Sleep"));
		float awake = Room.Shown(room.energy.GetComponent<RectTransform>());
		Frames(50);
		Assert.Equal(awake, Room.Shown(room.energy.GetComponent<RectTransform>()), 3);
	}

	[Fact]
	public void NeedBarDrainsAndSavesUntilEmptyThenTurnsRedOnce()
	{
		Room room = Room.Build();
		// With descEvery 1 and hunger at 2, 60 frames leave 1 saved.
		room.hunger.descEvery = 1;
		PlayerPrefs.SetFloat("barHunger", 2);
		Frames(60);

		Assert.Equal(1f, PlayerPrefs.GetFloat("barHunger", 0));
		// The fill's anchorMin.x runs from 0.81 at empty toward 0 at full: with 1 point left it is
		// 0.81 - 0.81 * 1 / 100 = 0.8019.
		Assert.Equal(0.81f - 0.81f * 1 / 100, room.hungerFill.anchorMin.x, 5);
		Assert.Equal(new Color(1, 1, 1, 1), room.hungerIcon.color);
		Frames(200);
		Assert.Equal(0f, PlayerPrefs.GetFloat("barHunger", 1));
		Assert.Equal(0.81f, room.hungerFill.anchorMin.x, 5);
		// At zero the icon turns to (160,54,54), and the hungry sound plays once, not every frame.
		Assert.Equal((Color)new Color32(160, 54, 54, 255), room.hungerIcon.color);
		Assert.Equal(1, Said("sound hungry"));
	}

	[Fact]
	public void ChargeCapsAtAHundredTurnsTheIconBackAndRestartsTheDrain()
	{
		Room room = Room.Build();
		room.hunger.descEvery = 1;
		PlayerPrefs.SetFloat("barHunger", 0);
		Frames(2);
		// 117 is capped at 100, and the icon goes back to white.
		room.hunger.chargeBar(117);
		Frames(1);

		Assert.Equal(100, Room.Shown(room.hungerFill), 3);
		Assert.Equal(new Color(1, 1, 1, 1), room.hungerIcon.color);
		Frames(60);
		// Draining starts again: 60 frames later 99 is saved.
		Assert.Equal(99f, PlayerPrefs.GetFloat("barHunger", 0));
	}

	[Fact]
	public void TenthLevelStepRaisesThePlayerLevel()
	{
		Room room = Room.Build();
		// With nine steps saved, the fill's anchorMax.x starts at 1 + 9 * 0.14 = 2.26; the meal is
		// the tenth step, which takes the level from 2 to 3, sets BarsLevel to 0 and the fill back
		// to 1.
		PlayerPrefs.SetInt("BarsLevel", 9);
		PlayerPrefs.SetInt("PlayerLevel", 2);
		Frames(1);
		Assert.Equal(1 + 9 * 0.14f, room.levelFill.anchorMax.x, 5);
		Tap(room.eatButton, Room.ScreenPoint(4, 4));
		Frames(250);

		Assert.Equal("3", room.levelText.text);
		Assert.Equal(3, PlayerPrefs.GetInt("PlayerLevel", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("BarsLevel", -1));
		Assert.Equal(1, room.levelFill.anchorMax.x, 5);
	}

	/// <summary>
	/// Formatted with the invariant culture, so the saved mark always uses slashes, whatever the
	/// current culture.
	/// </summary>
	static string Today(int days) => DateTime.Now.AddDays(days).ToString("dd/MM/yy", CultureInfo.InvariantCulture);

	[Fact]
	public void DailyChestOpensAndPaysOut()
	{
		Room room = Room.Build();
		Frames(1);
		// Showing the chest saves today's date with "-0"; opening it changes that to "-1".
		Assert.Equal(Today(0) + "-0", PlayerPrefs.GetString("ChestLastDate", ""));
		Tap(room.chest, Room.ScreenPoint(0, 0));
		Assert.Contains("sound openchest", output.ToString());
		Frames(150);

		Assert.Equal(Today(0) + "-1", PlayerPrefs.GetString("ChestLastDate", ""));
		Assert.Equal(2, PlayerPrefs.GetInt("ChestTimesCreated", 0));
		Frames(200);
		Assert.True(Vector3.Distance(room.player.transform.position, new Vector3(2, 0, -6)) <= 1);
		// The cover ends upside down, its up vector pointing to -y.
		Assert.Equal(-1, (room.chestCover.transform.rotation * Vector3.up).y, 3);
		Assert.True(room.animator.GetBool("Jump"));
		Assert.False((bool)room.chest);
		// The first chest pays 20 coins, saved and shown.
		Assert.Equal(20, PlayerPrefs.GetInt("Coins", 0));
		Assert.Equal("20", room.coinsText.text);
	}

	/// <summary>On a device whose date separator is a dot, the mark is still saved as dd/MM/yy.</summary>
	[Theory]
	[InlineData(null, null, true)]
	[InlineData(0, "0", true)]
	[InlineData(0, "1", false)]
	[InlineData(-1, "1", true)]
	public void ChestShowsOncePerDay(int? savedDay, string mark, bool shown)
	{
		CultureInfo.CurrentCulture = new CultureInfo("") { DateTimeFormat = { DateSeparator = "." } };
		// No saved mark, or today's with "-0", shows the chest; today's with "-1" hides it;
		// yesterday's "-1" shows it again.
		if (savedDay != null)
			PlayerPrefs.SetString("ChestLastDate", Today(savedDay.Value) + "-" + mark);
		Room room = Room.Build();
		Frames(1);

		Assert.Equal(shown, room.chest.activeSelf);
		if (shown)
			Assert.Equal(Today(0) + "-0", PlayerPrefs.GetString("ChestLastDate", ""));
	}

	[Fact]
	public void ChestCountGoesOnFromDayToDayAndBackAfterFive()
	{
		// Coins add up across the loop: with the count at 4, the first chest pays 50 and the
		// second 10, and the count ends at 1.
		PlayerPrefs.SetInt("ChestTimesCreated", 4);
		foreach (int coins in new[] { 50, 60 }) {
			PlayerPrefs.SetString("ChestLastDate", Today(-1) + "-1");
			Room room = Room.Build();
			Frames(1);
			Tap(room.chest, Room.ScreenPoint(0, 0));
			Frames(350);
			Assert.Equal(coins, PlayerPrefs.GetInt("Coins", 0));
			// The mark is set back to yesterday before each Build, and loading Juego clears the
			// room so the next Build starts fresh.
			Application.LoadLevel("Juego");
			Frames(1);
		}

		Assert.Equal(1, PlayerPrefs.GetInt("ChestTimesCreated", 0));
	}
}
