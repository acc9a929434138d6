/*
 * A draggable character built from body-part entities. Init loads sounds, sets the release filter,
 * finds the sit and stand poses under Body/Torso, and collects the hands and mouth so that IUpdate
 * can forward IEUpdate to them. A StateManager holds the pose, and CopyStateFrom toggles the sit
 * and stand objects by state name. A chair interactor switches the character to sitting, selection
 * resets it to default, and while on a palette it refuses all interactors.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Core.StateManagement;
using Library;
using Core.Systems;
using Misc.Inputs;

namespace Core.Enitites.Character {
	[RequireComponent(typeof(StateManager))]
	public class IOCharacter : IObject, StateManagerDelegate {

		public const int STATE_DEFAULT = 0;
		public const int STATE_SIT = 1;

		public StateManager stateManager;
		GameObject sitState;
		GameObject standState;

		List<IEntity> childEntities;

		public IOCharacter() {

		}

		public override void Init() {
			if (!pickClip) {
				pickClip = Resources.Load<AudioClip>("Audio/character_pick");
			}
			if (!releasedClip) {
				releasedClip = Resources.Load<AudioClip>("Audio/character drop");
			}
			id = ID.CHARACTER;
			// sitState and standState, which CopyStateFrom uses, are found here before the first
			// SetState.
			InitBodyParts();
			stateManager = GetComponent<StateManager>();
			childrenIE = new SortedDictionary<int, IEntity>();
			onReleaseFilter.AddInteractors(new int[] {
				ID.GROUND,
				ID.WALL,
				ID.PALETTE,
				ID.CHAIR,
				ID.COUNTER_SURFACE,
				17
			});
			stateManager.SetState(STATE_DEFAULT);

			childEntities = new List<IEntity>();
			childEntities.AddRange(GetComponentsInChildren<IEHand>());
			// Only the hands and mouth get per-update calls from IUpdate; the head is not in this
			// list.
			childEntities.Add(GetComponentInChildren<IEMouth>());
		}

		public override void IUpdate() {
			base.IUpdate();
			foreach (var item in childEntities) {
				// Skips a missing mouth, since GetComponentInChildren can add null to the list.
				if (!item) continue;
				item.IEUpdate();
			}
		}

		void InitBodyParts() {
			// Throws here if any part of the Body/Torso path is missing.
			sitState = transform.Find("Body").Find("Torso").Find("Sit State").gameObject;
			standState = transform.Find("Body").Find("Torso").Find("Stand State").gameObject;
		}

		protected override void OnSelected() {
			base.OnSelected();
			stateManager.SetState(STATE_DEFAULT);
			Stub.LogEvent("Character_Selected", new string[] { "Name", name });
		}

		// For animation switching ie IOCharacter
		public virtual string[] GetStates() {
			// Three names are listed, but only Default and Sitting change the pose in
			// CopyStateFrom.
			return new string[] {"Default", "Sitting", "Sleeping"};
		}

		public virtual Type GetStateType() {
			return typeof(IOCharacterState);
		}

		public virtual void CopyStateTo(IState toState) {
		}

		public virtual void CopyStateFrom(IState newState) {
			IOCharacterState curState = newState as IOCharacterState;
			if (curState.name == "Default") {
				sitState.SetActive(false);
				standState.SetActive(true);
			} else if (curState.name == "Sitting") {
				sitState.SetActive(true);
				standState.SetActive(false);
			} else if (curState.name == "Sleeping") {

			}
		}

		public override bool OnHandleInteractor(IEntity interactor) {
			// While on a palette, the character accepts no interactor.
			if (Parent && Parent.id == ID.PALETTE)
				return false;
			if (base.OnHandleInteractor(interactor)) {
				switch (interactor.id) {
					// Only a chair changes the state; other accepted interactors leave the pose as
					// it is.
					case ID.CHAIR: {
						stateManager.SetState(STATE_SIT);
						break;
					}
				}
				return true;
			}
			return false;
		}

		public override void OnRegistered() {
			base.OnRegistered();
			IEHand[] hands = GetComponentsInChildren<IEHand>();
			foreach (var item in hands) {
				item.SetISystem();
			}
			// Throws if the character has no mouth child or no head child.
			GetComponentInChildren<IEMouth>().SetISystem();
			GetComponentInChildren<IEHead>().SetISystem();
		}

		/// <summary>
		/// Taps are consumed without any action.
		/// </summary>
		public override bool OnTap(Vector2 worldPos, int pointerId) {
			return true;
		}
		public void SetStatic(bool status) {
			isStatic = status;
		}
	}
}
