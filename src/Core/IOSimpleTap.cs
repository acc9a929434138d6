using System.Collections.Generic;
using UnityEngine;
using Core.Enitites;

namespace Core {
	/// <summary>
	/// <para>This script is assigned to simple IO which changes states on tap.
	/// States must be specified. If states are controlled by the Animtor then
	/// total number of states must be specified.</para>
	/// <remarks>
	/// For chnaging states via Animator.
	/// Animator must have states aptly named as anim0, anim1 and so on.
	/// </remarks>
	/// </summary>
	public class IOSimpleTap : IObject {
		/// <summary>
		/// When States are assigned, their count replaces totalStates. totalStates only matters for
		/// animator-driven states.
		/// </summary>
		[SerializeField]
		protected GameObject[] States;
		[Space(8), Tooltip("To be specified only if states are controlled by animator.")]
		[SerializeField]
		protected int totalStates = 0;
		[Space(8), SerializeField]
		protected int currentState = 0;
		Animator animator = null;
		[SerializeField]
		protected AudioClip tapSound;
		protected List<IObject> children = new List<IObject>();
		[SerializeField]
		protected bool simulateTapOnStart = true;

		public IOSimpleTap() {

		}
		public override void Init() {
			if (isStatic) {
				onReleaseFilter.AddInteractors(ID.SIMPLE);
			} else {
				onReleaseFilter.AddInteractors(ID.GROUND, ID.WALL, ID.GROUNDSURFACE, ID.CHARACTER_HAND);
			}

			animator = GetComponent<Animator>();
			if (States.Length != 0) {
				totalStates = States.Length;
			}

			// Applies the inspector's currentState at start so only the matching state shows.
			if (simulateTapOnStart) {
				UpdateState();
			}
		}

		/// <summary>
		/// Static objects return null from pointer events, so they can't be picked up or dragged.
		/// Only OnTap acts on them.
		/// </summary>
		public override IObject OnPointerDown(Vector2 worldPoint, int pointerId) {
			if (!isStatic)
				return base.OnPointerDown(worldPoint, pointerId);
			else return null;
		}

		public override IObject OnPointerDrag(Vector2 worldPoint, int pointerId) {
			if (!isStatic)
				return base.OnPointerDrag(worldPoint, pointerId);
			else return null;
		}

		public override IObject OnPointerUp(Vector2 worldPoint, int pointerId) {
			if (!isStatic)
				return base.OnPointerUp(worldPoint, pointerId);
			else return null;
		}

		/// <summary>
		/// What is dropped on it lies on it, as one of its children, until it is picked up.
		/// </summary>
		public override bool OnHandleInteractee(IObject interactee) {
			interactee.SetParent(this);
			children.Add(interactee);
			return true;
		}

		public override void OnChildRemoved(IEntity child) {
			children.Remove(child as IObject);
		}

		public override bool OnTap(Vector2 worldPos, int pointerId) {
			foreach (var item in children) {
				if (item.IsOverlapPoint(worldPos)) {
					return false;
				}
			}
			currentState++;
			UpdateState();
			PlaySound(tapSound, true);
			return true;
		}
		/// <summary>
		/// Wraps the index; with totalStates at zero, the index is never wrapped.
		/// </summary>
		protected void UpdateState() {
			if(totalStates > 0) {
				currentState = currentState % totalStates;
			}
			if (States.Length > 0) {
				for (int i = 0; i < States.Length; i++) {
					States[i].SetActive(currentState == i);
				}
			} else if (animator) {
				// Animator state names must read anim0, anim1 and so on to match currentState.
				animator.Play("anim" + currentState);
			}
		}
	}
}
