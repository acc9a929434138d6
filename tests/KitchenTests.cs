/*
 * These tests drive the tap, glass and stove in the main scene's first room by dragging and
 * tapping at world points after Play. They check what the objects show, their sounds, their
 * parents and what was logged. liquid is the glass's fill, which is hidden while the glass is
 * empty.
 */
using Core.Enitites;
using FireStation;
using UnityEngine;
using Xunit;

// The water tap, the glass and the stove in MainScene's first room.
public class KitchenTests : GameTest
{
	readonly GameObject liquid;

	public KitchenTests()
	{
		Run("click Play");
		liquid = Obj("Room1/Glass/Liquid");
	}

	[Fact]
	public void TapTurnsTheWaterOnAndOffAndFillsTheGlassUnderIt()
	{
		// The glass dropped under the tap while it is off stays empty, and turning the tap on
		// fills the glass that is already under it.
		Drag("4.5 -3.1", "6.5 0.8");
		Assert.False(liquid.activeSelf);
		Run("tap 6.5 1.5");
		AudioSource sound = Get<AudioSource>("Room1/WaterTap");
		Assert.True(Obj("Room1/WaterTap/water").activeSelf && sound.isPlaying && sound.loop);
		Assert.True(liquid.activeSelf);
		Assert.Equal(Color.blue.b, liquid.GetComponent<SpriteRenderer>().color.b);
		Run("tap 6.5 1.5");
		Assert.False(Obj("Room1/WaterTap/water").activeSelf || sound.isPlaying);
	}

	[Fact]
	public void GlassDroppedOnTheRunningTapIsFilledAndDrunkAtTheMouth()
	{
		Run("tap 6.5 1.5");
		Drag("4.5 -3.1", "6.5 0.8");
		Assert.True(liquid.activeSelf);
		// The filled glass stays held over the mouth with no release, and that alone drinks it.
		Run("down 6.5 0.8", "move -6 -0.9");
		Assert.True(Said("sound drinking on Mouth") && Obj("Room1/Sam/Mouth/Open").activeSelf);
		Assert.False(liquid.activeSelf);
	}

	[Fact]
	public void PotCooksOnTheStoveWhichTakesOneThingAtATime()
	{
		IOStove stove = Get<IOStove>("Room1/Stove");
		SpriteRenderer stoveSprite = stove.GetComponent<SpriteRenderer>();
		IOCookingPot pot = Get<IOCookingPot>("Room1/Pot");
		Drag("5.5 -3.1", "3.5 0.5");
		Assert.Equal(stove.transform, pot.transform.parent);
		// The pot is parented to the stove, and its collider's bottom is placed at y 0.5.
		Assert.Equal(0.5f, pot.MainCollider.bounds.min.y, 3);
		Assert.True(stoveSprite.sprite == stove.on && pot.GetComponent<Animator>().GetBool("cooking"));
		IObject kettle = Get<IObject>("Room1/Kettle");
		// The kettle is refused while the pot is on the stove. Once the pot is dragged away, a
		// short drag of the kettle from where it was left puts it on the stove.
		Drag("7.5 -3.1", "3.5 0.5");
		Assert.NotEqual(stove.transform, kettle.transform.parent);
		Drag("3.5 0.8", "0 -3");
		Assert.True(stoveSprite.sprite == stove.off && !pot.GetComponent<Animator>().GetBool("cooking"));
		Drag("3.5 0.5", "3.5 0.6");
		Assert.Equal(stove.transform, kettle.transform.parent);
	}
}
