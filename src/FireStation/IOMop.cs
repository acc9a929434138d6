/*
 * A draggable tool. While it is pressed, the "tap" flag on its child Animator stays on unless
 * OnTapAnim is set. Its clip plays while horizontal movement per move exceeds 0.01 and stops
 * otherwise. When trashed, it is destroyed if isNotCreated is set; otherwise the system
 * regenerates it at its original parent and local position.
 */
using UnityEngine;
using Core;
using Core.Enitites;
using Library;

namespace FireStation
{
	public class IOMop : IOSimple {

		public Animator anim;
		public bool OnTapAnim = false;
		public AudioClip clip;
		public bool isDustBin = false;
		public bool isNotCreated = false;
		private Transform origParent;
		private Vector3 origPos;

		public IOMop() { }

		public override void Init() {
			anim = GetComponentInChildren<Animator>();
			// The original parent and local position are stored for Regenerate when the mop is
			// trashed.
			origPos = LocalPosition;

			id = 29;
			onReleaseFilter.AddInteractors(ID.GROUND, ID.WALL, ID.GROUNDSURFACE, ID.CHARACTER_HAND);
			origParent = transform.parent;

			if (isDustBin) {
				// When isDustBin is set, the mop can also be released onto a dustbin.
				onReleaseFilter.AddInteractors(ID.DUSTBIN);
			}
		}

		public override IObject OnPointerDown(Vector2 worldPoint, int pointerId) {
			// When the base press returns an object, the flag is set and the mop itself is
			// returned; otherwise the base handler is called again and its result returned.
			if (base.OnPointerDown(worldPoint, pointerId)) {
				if (!OnTapAnim) {
					anim.SetBool("tap", true);
				}
				return this;
			}
			return base.OnPointerDown(worldPoint, pointerId);
		}

		public override IObject OnPointerUp(Vector2 worldPoint, int pointerId) {
			if (base.OnPointerUp(worldPoint, pointerId)) {
				if (!OnTapAnim) {
					anim.SetBool("tap", false);
				}
				return this;
			}
			return base.OnPointerUp(worldPoint, pointerId);
		}

		public override bool OnTap(Vector2 worldPos, int pointerId) {
			return true;
		}

		protected override void OnMoved(Vector2 moveVector) {
			base.OnMoved(moveVector);
			// For example, a move of (0.005, 0.3) counts as still and stops the sound.
			if (Mathf.Abs(moveVector.x) > 0.01f) {
				PlaySound(clip, false);
			} else {
				StopSound();
			}
		}

		public override bool OnTrashed() {
			if (isNotCreated) {
				Destroy(gameObject);
				return true;
			}
			iSystem.StartCoroutine(Regenerate(origParent, origPos));
			return true;
		}
	}
}
