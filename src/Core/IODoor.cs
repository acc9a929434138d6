/*
 * A two-state tap toggle. Init takes States[0] as closed and States[1] as open, and each tap that
 * does not land on a placed child flips the state and plays the matching clip.
 */
using UnityEngine;
using Core.Enitites;

namespace Core {
	public class IODoor : IOSimpleTap {
		[HideInInspector] public GameObject Open;
		[HideInInspector] public GameObject Close;
		[SerializeField] AudioClip openClip;
		[SerializeField] AudioClip closeClip;

		public IODoor() {
		}

		public override void Init() {
			// Set before base.Init, because that method reads it: the filter then accepts only
			// simple items, and the pointer handlers return null.
			isStatic = true;
			base.Init();
			if (States.Length == 2) {
				Close = States[0];
				Open = States[1];
			} else {
				Debug.LogError("Incorrect States");
			}
		}

		public override bool OnTap(Vector2 worldPos, int pointerId) {
			foreach (var item in children) {
				if (item.IsOverlapPoint(worldPos)) {
					return false;
				}
			}
			currentState++;
			UpdateState();
			// For example, a tap from state 1 gives 2, which wraps to 0 and plays closeClip.
			if (currentState == 0 && closeClip) {
				PlaySound(closeClip, true);
			} else if (currentState == 1 && openClip) {
				PlaySound(openClip, true);
			}
			return true;
		}
	}
}
