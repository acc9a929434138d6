/*
 * Drives the two rooms through text commands (click, tap, down, move, up, wait) and through Drag
 * between two "x y" points. It then checks positions, parents, active states, animator records and
 * what Said reports. Play is clicked before every test, and ToGarage moves on to the second room.
 * Some tests change component fields mid-test (characterOnly, isStatic, isNotCreated) to reach
 * another branch of the same object.
 */
using System.Globalization;
using System.Linq;
using Core;
using Core.Enitites;
using Core.Systems;
using FireStation;
using UnityEngine;
using Xunit;

// Rooms, entities and dragging, in MainScene's two rooms.
public class RoomTests : GameTest
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this click runs before every test.
	/// </summary>
	public RoomTests()
	{
		Run("click Play");
	}

	/// <summary>
	/// 1.6 seconds is enough for the switch: the transition test shows Room1 still active at 1
	/// second and Room2 shown by 1.6.
	/// </summary>
	static void ToGarage()
	{
		Run("click ToRoom2", "wait 1.6");
	}

	[Fact]
	public void DraggedObjectStaysWhereDroppedAndStaticOneDoesNotMove()
	{
		// The hat lands on the drop point (3, 2), while the lamp pressed at (-3, 3) stays where it
		// was.
		Drag("-1 -3.2", "3 2");
		Assert.Equal(new Vector2(3, 2), Get<IObject>("Room1/Hat").Position);
		Drag("-3 3", "0 0");
		Assert.Equal(new Vector2(-3, 3), Get<IObject>("Room1/Lamp").Position);
	}

	[Fact]
	public void TapCyclesStatesOrAnimatorStatesWithItsSound()
	{
		Run("tap -3 3");
		Assert.True(Obj("Room1/Lamp/On").activeSelf && !Obj("Room1/Lamp/Off").activeSelf);
		Assert.True(Said("sound tap on Lamp"));
		// The second lamp tap turns it back off, and three radio taps bring its animator back to
		// anim0, so its states wrap around.
		Run("tap -3 3", "tap -1 3", "tap -1 3", "tap -1 3");
		Assert.True(Obj("Room1/Lamp/Off").activeSelf);
		Assert.Equal("anim0", Get<Animator>("Room1/Radio").lastPlayed);
	}

	[Fact]
	public void DoorOpensAndClosesAndLeavesATapOnWhatLiesOnItToThatObject()
	{
		// With the door open, a tap at (1.5, 1.5) reaches the hat dropped there and leaves the
		// door open; only a tap at (0.8, 0.3) closes it.
		Assert.True(Get<IODoor>("Room1/Cupboard").onReleaseFilter.IsMatch(ID.SIMPLE));
		Run("tap 1.5 1.5");
		Assert.True(Obj("Room1/Cupboard/Open").activeSelf && Said("sound door open"));
		Drag("-1 -3.2", "1.5 1.5");
		Run("tap 1.5 1.5");
		Assert.True(Obj("Room1/Cupboard/Open").activeSelf);
		Run("tap 0.8 0.3");
		Assert.True(Obj("Room1/Cupboard/Closed").activeSelf && Said("sound door close"));
	}

	[Fact]
	public void ChairSeatsOneObjectAtItsRestPoint()
	{
		IOChair chair = Get<IOChair>("Room1/Chair");
		// After 0.3 seconds the hat is reparented under the chair, with its collider's bottom at y
		// -3.25 and its local x on restPoint.
		Drag("-1 -3.2", "-3 -3.5");
		Run("wait 0.3");
		IObject hat = Get<IObject>("Room1/Chair/Hat");
		Assert.Equal(-3.25f, hat.MainCollider.bounds.min.y, 3);
		Assert.Equal(chair.restPoint.x, hat.LocalPosition.x, 3);
		// The seat is taken, so the spectacles stay under Room1; once the hat is moved away,
		// characterOnly makes the chair refuse the hat.
		Drag("0 -3.2", "-3 -3.5");
		Assert.Equal(Obj("Room1").transform, Get<IObject>("Room1/Spectacles").transform.parent);
		Drag("-3 -3.2", "2 2");
		chair.characterOnly = true;
		Drag("2 2", "-3 -3.5");
		Assert.Equal(Obj("Room1").transform, Get<IObject>("Room1/Hat").transform.parent);
		chair.isStatic = true;
		Drag("-3 -3.5", "-3 0");
		Assert.Equal(new Vector2(-3, -3.5f), chair.Position);
	}

	[Fact]
	public void LidClosesTheBinAndWhatFallsInTheOpenBinComesBackOrGoes()
	{
		ToGarage();
		IODustbin bin = Get<IODustbin>("Room2/Dustbin");
		// The lid dropped on the bin closes it after 0.3 seconds, and an object dropped on the
		// closed bin gives no trash sound.
		Drag("-4 -3.2", "-6 -1.6");
		Run("wait 0.3");
		Assert.True(bin.isClosed);
		Drag("-2 -2.5", "-6 -2.2");
		Assert.False(Said("sound trash"));
		Drag("-6 -1.35", "-8 -3");
		Assert.False(bin.isClosed);
		IOTool wrench = Get<IOTool>("Room2/Wrench");
		// In the open bin the wrench is hidden, comes back at its start (0, -3) after 2 seconds,
		// and is destroyed once isNotCreated is set; Unity's == treats a destroyed object as null.
		Drag("0 -3", "-6 -2");
		Assert.True(Said("sound trash on Dustbin") && !wrench.gameObject.activeSelf);
		Run("wait 2");
		Assert.True(wrench.gameObject.activeSelf);
		Assert.Equal(new Vector2(0, -3), wrench.Position);
		wrench.isNotCreated = true;
		Drag("0 -3", "-6 -2");
		Assert.True(wrench == null);
	}

	[Fact]
	public void MopSoundsOnlyWhileDraggedSideways()
	{
		ToGarage();
		IOMop mop = Get<IOMop>("Room2/Mop");
		Run("down -2 -2.5");
		Assert.True(mop.anim.GetBool("tap"));
		Run("move 0 -2.5");
		Assert.True(Said("sound mop on Mop"));
		Assert.False(mop.audioSource.isPlaying);
		Run("up 0 -2.5");
		Assert.False(mop.anim.GetBool("tap"));
	}

	[Fact]
	public void ToolTiltsWhilePickedAndStandsUpOnRelease()
	{
		ToGarage();
		Transform wrench = Obj("Room2/Wrench").transform;
		// While held the wrench stands at 270 degrees about z, and it returns to 0 on release.
		Run("down 0 -3");
		Assert.Equal(270, wrench.eulerAngles.z, 3);
		Run("up 0 -3");
		Assert.Equal(0, wrench.eulerAngles.z, 3);
	}

	[Fact]
	public void SpawnerHandsOutACopyThatTheBinDestroys()
	{
		ToGarage();
		// Pressing the spawner and moving makes a copy that follows the pointer to (-6, -2);
		// releasing it over the bin destroys it.
		Run("down 2.5 -2.5", "move -6 -2");
		IOSwapnObj copy = Object.FindObjectOfType<IOSwapnObj>();
		Assert.Equal(new Vector2(-6, -2), copy.Position);
		Run("up -6 -2");
		Assert.True(copy == null && Said("sound trash"));
	}

	[Fact]
	public void TruckAnimatesOnTapAndLadderStartsAndRewindsInTurn()
	{
		ToGarage();
		Run("tap 6 -2");
		Assert.Equal("isClicked", Get<Animator>("Room2/Truck").lastTrigger);
		Assert.True(Said("sound horn on Truck"));
		// Successive ladder taps alternate between the Start and Rewind clips.
		Run("tap 6 0");
		Assert.Equal("FireTruck_Ladder_Start", Get<Animator>("Room2/Ladder").lastPlayed);
		Run("tap 6 0");
		Assert.Equal("FireTruck_Ladder_Rewind", Get<Animator>("Room2/Ladder").lastPlayed);
	}

	[Fact]
	public void SwitchEndsTheTransitionThenTheOtherRoomTakesThePointerAndItsParcels()
	{
		// The hat is dropped at (-7.2, -2) before SendHat, then it turns up in Room2 within x
		// -2..0 and y -5..-1.
		Drag("-1 -3.2", "-7.2 -2");
		Run("click SendHat", "click ToRoom2", "wait 1");
		Assert.Equal("end", Get<Animator>("Transition").lastTrigger);
		Assert.True(Obj("Room1").activeSelf);
		Run("wait 0.6");
		Assert.True(Said("put(Scene, Room2)") && Obj("Room2").activeSelf && !Obj("Room1").activeSelf);
		IObject hat = Get<IObject>("Room2/Hat");
		Assert.InRange(hat.Position.x, -2, 0);
		Assert.InRange(hat.Position.y, -5, -1);
		// Beside the mop and the wrench, which may stand in front.
		Drag(string.Format(CultureInfo.InvariantCulture, "{0} {1}", hat.Position.x + 0.3f, hat.Position.y), "3 2");
		Assert.Equal(2, hat.Position.y, 3);
		// Clicking ToRoom2 while already in Room2 fires no trigger.
		Run("click ToRoom2");
		Assert.False(Said("trigger"));
		Run("click ToRoom1", "wait 1.6");
		Assert.True(Obj("Room1/Sam/Left/Empty State").activeSelf);
		// Sam's left hand starts empty, and the spectacles dropped at (-7.2, -2) end up in its
		// slot.
		Drag("0 -3.2", "-7.2 -2");
		Assert.True(Get<IObject>("Room1/Sam/Left/Holding State/Slot/Spectacles"));
	}

	[Fact]
	public void FilterMatchesOnlyTheIdsItHolds()
	{
		// A new filter matches nothing, not even 0; adding 3 twice and removing it once leaves 3
		// unmatched, so duplicates are not counted.
		IFilter filter = new IFilter();
		Assert.False(filter.IsMatch(0));
		filter.AddInteractors(3, 3, 5);
		filter.RemoveInteractors(3);
		Assert.False(filter.IsMatch(3));
		Assert.True(filter.IsMatch(5));
	}

	[Fact]
	public void FrontMostIsTheHigherSortingOrderThenTheDeeper()
	{
		string[] names = { "Wall", "Ground", "Chair", "Sam", "Sam/Head" };
		var entities = names.Select(n => Get<IEntity>("Room1/" + n));
		Assert.Equal(new[] { "Head", "Sam", "Chair", "Ground", "Wall" }, InteractiveSystem.FrontMostFirst(entities).Select(e => e.name));
		IEntity hat = Get<IEntity>("Room1/Hat"), spectacles = Get<IEntity>("Room1/Spectacles");
		// Once the hat is reparented under the cupboard it comes before the spectacles, whatever
		// the input order.
		hat.transform.SetParent(Obj("Room1/Cupboard").transform);
		Assert.Equal(new[] { hat, spectacles }, InteractiveSystem.FrontMostFirst(new[] { spectacles, hat }));
	}

	[Fact]
	public void PressMovedAwayIsADragNotATap()
	{
		Drag("-1 3", "-1 1");
		Assert.Equal("anim0", Get<Animator>("Room1/Radio").lastPlayed);
		Run("tap -1 1");
		Assert.Equal("anim1", Get<Animator>("Room1/Radio").lastPlayed);
		// A press that moves away and back to the same point still counts as a drag, so the radio
		// stays on anim1.
		Run("down -1 1", "move 3 1", "move -1 1", "up -1 1");
		Assert.Equal("anim1", Get<Animator>("Room1/Radio").lastPlayed);
	}
}
