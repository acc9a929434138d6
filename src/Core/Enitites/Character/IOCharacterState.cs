/*
 * An empty IState subtype that IOCharacter.GetStateType reports, requiring a SpriteRenderer and a
 * BoxCollider2D.
 */
using UnityEngine;
using Core.Enitites.Character;
using Core.StateManagement;

namespace Core.Enitites.Character {
	[RequireComponent(typeof(SpriteRenderer), typeof(BoxCollider2D))]
	public class IOCharacterState : IState {

		public IOCharacterState() {
		}

		public override void Init() {
		}
	}
}
