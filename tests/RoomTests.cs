using UnityEngine;
using Xunit;

public class RoomTests : EngineTest
{
	[Fact]
	public void EatButtonWalksThePlayerThereAndFeedsIt()
	{
		Room room = Room.Build();
		PlayerPrefs.SetFloat("barHunger", 50);
		Frames(1);
		Tap(room.eatButton, Room.ScreenPoint(4, 4));
		Frames(250);

		Assert.True(Vector3.Distance(room.player.transform.position, room.eatButton.transform.position) <= 1);
		Assert.True(room.animator.GetBool("Pick"));
		Assert.Single(room.carrots, carrot => !carrot.activeSelf);
		Assert.Equal(67, Room.Shown(room.hungerFill), 3);
		Assert.Contains("sound comer", output.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt("BarsLevel", 0));
	}
}
