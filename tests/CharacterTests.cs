/*
 * These tests start the main scene's first room with Play and drive the character Sam through
 * GameTest's pointer commands in world coordinates. Each test then checks which of Sam's child
 * states are active, where dragged objects end up and in what sorting order, and what the game
 * wrote to Player.output. The constructor runs before every test, so each test begins on a freshly
 * reset game, and puppet keeps Sam's Puppet component for the state checks.
 */
using Core;
using Core.Enitites;
using Core.Enitites.Character;
using UnityEngine;
using Xunit;

// The character Sam in MainScene's first room: its hands, head, eyes and mouth.
public class CharacterTests : GameTest
{
	readonly Puppet puppet;

	public CharacterTests()
	{
		Run("click Play");
		puppet = Get<Puppet>("Room1/Sam");
	}

	[Fact]
	public void PickedCharacterStandsAndLogsAndSitsOnAChair()
	{
		// The drag goes from Sam to the chair, so Sam ends up parented under Chair with the sit
		// state shown.
		Drag("-6 -2", "-3 -2.5");
		Assert.True(Said("put(Name, Sam)") && Said("logEvent(Character_Selected"));
		Assert.True(Obj("Room1/Chair/Sam/Body/Torso/Sit State").activeSelf);
		Assert.False(Obj("Room1/Chair/Sam/Body/Torso/Stand State").activeSelf);
		// A press on the seated character takes it off the chair, which puts it back at Room1's
		// top level, standing.
		Run("down -3 -1.25");
		Assert.True(Obj("Room1/Sam/Body/Torso/Stand State").activeSelf);
	}

	[Fact]
	public void HandHoldsOneObjectAndStandsAsideWhileOneIsNear()
	{
		// The hat goes to the hand slot's origin, so its world x is the drop point's -7.2.
		Drag("-1 -3.2", "-7.2 -2");
		IObject hat = Get<IObject>("Room1/Sam/Left/Holding State/Slot/Hat");
		Assert.Equal(Vector3.zero, hat.LocalPosition);
		Assert.Equal(-7.2f, hat.Position.x, 3);
		Assert.True(puppet.leftHandHolding.activeSelf && !puppet.leftHand.activeSelf);
		Assert.True(Said("put(Entity, L_Hand)") && Said("logEvent(Placed_On_Character"));
		// A second object dropped on the full hand is not taken and stays directly under Room1.
		Drag("0 -3.2", "-7.2 -2");
		Assert.Equal(Obj("Room1").transform, Get<IObject>("Room1/Spectacles").transform.parent);
		Run("down -7.2 -2");
		Assert.True(puppet.leftHand.activeSelf && !puppet.leftHandHolding.activeSelf);
		// While the hat that was picked back up hovers near the hand, the hand moves 0.2 to the
		// left; moving the hat away to (2, 2) returns the hand to 0.
		Run("move -7.2 -1.8");
		Assert.Equal(-0.2f, puppet.leftHand.transform.localPosition.x, 3);
		Run("move 2 2");
		Assert.Equal(0, puppet.leftHand.transform.localPosition.x, 3);
	}

	[Fact]
	public void HatAndSpectaclesAreWornOverTheCharacterAndPutBackWhenTakenOff()
	{
		Drag("-1 -3.2", "-6 -0.5");
		SpriteRenderer hat = Get<SpriteRenderer>("Room1/Sam/Head/Hat");
		// The hat rests at the head's hatRestPoint in sorting order 50, and the spectacles sit at
		// the eyes' origin in order 49, just below the hat.
		Assert.Equal(Get<IEHead>("Room1/Sam/Head").hatRestPoint, hat.transform.localPosition);
		Assert.Equal(50, hat.sortingOrder);
		Drag("0 -3.2", "-6 -0.45");
		SpriteRenderer spectacles = Get<SpriteRenderer>("Room1/Sam/Eyes/Spectacles");
		Assert.Equal(Vector3.zero, spectacles.transform.localPosition);
		Assert.Equal(49, spectacles.sortingOrder);
		// Taking both off, one after the other, puts both back in sorting order 0.
		Drag("-6 0.1", "2 2");
		Drag("-6 -0.5", "3 2");
		Assert.Equal(0, hat.sortingOrder);
		Assert.Equal(0, spectacles.sortingOrder);
	}

	[Fact]
	public void EatableOverTheMouthOpensItAndDroppedThereIsEaten()
	{
		// The apple stays held over the mouth with no up yet, and only then does the mouth show
		// open.
		Run("down 1 -3.2", "move -6 -1");
		Assert.True(puppet.mouthOpen.activeSelf);
		Run("up -6 -1");
		GameObject eating = Obj("Room1/Sam/Mouth/Eating Animation");
		Assert.False(Obj("Room1/Apple").activeSelf);
		Assert.True(eating.activeSelf && Said("sound eating on Mouth"));
		Assert.Equal("EatingAnimation", eating.GetComponent<Animator>().lastPlayed);
		// About a second of frames ends the eating animation and the mouth shows closed again.
		Run("wait 1");
		Assert.False(eating.activeSelf);
		Assert.True(puppet.mouthClosed.activeSelf && !puppet.mouthOpen.activeSelf);
	}

	[Fact]
	public void CharacterOnAPaletteTakesNoInteractor()
	{
		IOCharacter sam = Get<IOCharacter>("Room1/Sam");
		IOChair chair = Get<IOChair>("Room1/Chair");
		sam.transform.SetParent(chair.transform);
		// With Sam parented under the chair, an id of PALETTE makes the handler refuse the chair,
		// and CHAIR makes it seat Sam.
		chair.id = ID.PALETTE;
		Assert.False(sam.OnHandleInteractor(chair));
		chair.id = ID.CHAIR;
		Assert.True(sam.OnHandleInteractor(chair));
		Assert.True(Obj("Room1/Chair/Sam/Body/Torso/Sit State").activeSelf);
	}

	[Fact]
	public void MouthTakesOnlyTheEatableThatHoveredLast()
	{
		IEMouth mouth = Get<IEMouth>("Room1/Sam/Mouth");
		IOEatable apple = Get<IOEatable>("Room1/Apple");
		IOEatable pear = Object.Instantiate(apple);
		Assert.False(mouth.OnHandleInteractee(apple));
		apple.OnHover(mouth);
		// The pear is a run-time copy of the apple; after both hover the mouth, only the pear,
		// which hovered last, is accepted.
		pear.OnHover(mouth);
		Assert.False(mouth.OnHandleInteractee(apple));
		Assert.True(mouth.OnHandleInteractee(pear));
	}
}
