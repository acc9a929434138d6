/*
 * Drives one hand of a Puppet. The hand holds at most one IObject in its "Slot" transform, swaps
 * the puppet's idle and holding hand visuals as items attach and detach, and shifts the hand
 * offset while an IOSimple is nearby. Init must run first, because it resolves the puppet, the
 * state children and the slot, creating the slot and a SortingGroup if they are missing.
 * OnHandleInteractee places the item at restPoint, while OnChildAttached and OnChildRemoved keep
 * holdingObject current. On registration, the hand's ISystem is passed to an IObject found among
 * its children.
 */
using UnityEngine;
using Library.Extensions;
using UnityEngine.Rendering;

namespace Core.Enitites.Character {
	public class IEHand : IEntity {

		AudioClip releasedClip;

		GameObject idleHand;
		GameObject holdingHand;

		IObject holdingObject;
		Puppet puppet;
		bool isLeftHand;
		IOSimple nearbyInteractee;
		Transform holdingSlot;


		public Vector2 restPoint;
		SortingGroup sortingGroup;

		public IEHand() {

		}

		public override void Init() {
			id = ID.CHARACTER_HAND;
			// Throws if the "Empty State" or "Holding State" child is absent, because Find returns
			// null before .gameObject is read.
			idleHand = transform.Find("Empty State").gameObject;
			holdingHand = transform.Find("Holding State").gameObject;

			if (!releasedClip) {
				releasedClip = Resources.Load<AudioClip>("Audio/drop");
			}
			// The hand counts as left only if its GameObject is named exactly "Left". Any other
			// name makes it the right hand.
			isLeftHand = gameObject.name.Equals("Left");
			puppet = GetComponentInParent<Puppet>();
			holdingSlot = transform.FindDeepChild("Slot");
			if (!holdingSlot) {
				holdingSlot = new GameObject("Slot").transform;
				// A newly created slot is parented under the holding-state child, the same path
				// the gizmo looks up.
				holdingSlot.SetParent(holdingHand.transform);
			}

			if(sortingGroup == null) {
				// The SortingGroup at order 21 makes a held item and its sprites sort together as
				// one unit.
				sortingGroup = holdingSlot.gameObject.AddComponent<SortingGroup>();
				sortingGroup.sortingOrder = 21;
			}
		}

		public override void IEUpdate() {
			// The holding visuals are set again every update while occupied. Switching back
			// happens only in OnChildRemoved.
			if (IsOccupied()) {
				if (isLeftHand) {
					puppet.leftHand.gameObject.SetActive(false);
					puppet.leftHandHolding.gameObject.SetActive(true);
				} else {
					puppet.rightHand.gameObject.SetActive(false);
					puppet.rightHandHolding.gameObject.SetActive(true);
				}
			}

			// The offset set by OnNearbyInteractee is cleared once the nearby item is gone or no
			// longer overlaps this hand's box.
			if (nearbyInteractee == null || !nearbyInteractee.IsOverlapAABB(this)) {
				if (isLeftHand) {
					puppet.leftHandOffset = 0;
				} else {
					puppet.rightHandOffset = 0;
				}
			}
		}

		public override bool OnHandleInteractee(IObject interactee) {
			// Only one item can be held at a time, so a second one is refused while holdingObject
			// is set.
			if (IsOccupied()) {
				return false;
			}
			interactee.SetParent(this, holdingSlot);
			Vector3 pos = restPoint;
			RestPoint restPointCompo = interactee.GetComponent<RestPoint>();
			if (restPointCompo) {
				// For example, restPoint (0.5, 0) with an item anchor of (0.2, 0.3) moves the item
				// to (0.3, -0.3).
				pos -= (Vector3)restPointCompo.restPoint;
			}
			interactee.MoveTo(pos, null, true);
			holdingObject = interactee;
			PlaySound(releasedClip, true);
			return true;
		}

		internal bool OnNearbyInteractee(IOSimple interactee) {
			nearbyInteractee = interactee;
			if (isLeftHand) {
				// The left hand shifts by -20 and the right hand by +20. IEUpdate resets both to
				// 0.
				puppet.leftHandOffset = -20;
			} else {
				puppet.rightHandOffset = +20;
			}
			return true;
		}

		public override void OnChildAttached(IEntity child) {
			holdingObject = child as IObject;
			// A child that is not an IObject leaves holdingObject null and the visuals unchanged.
			if (!holdingObject) return;
			if (isLeftHand) {
				puppet.leftHand.gameObject.SetActive(false);
				puppet.leftHandHolding.gameObject.SetActive(true);
			} else {
				puppet.rightHand.gameObject.SetActive(false);
				puppet.rightHandHolding.gameObject.SetActive(true);
			}
			Stub.LogEvent("Placed_On_Character", new string[] { "Name", name, "Entity", isLeftHand? "L_Hand" : "R_Hand", "Object", holdingObject.name });
		}

		public override void OnChildRemoved(IEntity child) {
			// Only removing the held item restores the idle visuals; other children are ignored.
			if (holdingObject == child) {
				holdingObject = null;
				if (isLeftHand) {
					puppet.leftHand.gameObject.SetActive(true);
					puppet.leftHandHolding.gameObject.SetActive(false);
				} else {
					puppet.rightHand.gameObject.SetActive(true);
					puppet.rightHandHolding.gameObject.SetActive(false);
				}
			}
		}

		bool IsOccupied() {
			// Uses Unity's object-to-bool conversion, so a destroyed holdingObject counts as
			// empty.
			return holdingObject;
		}

		public override void OnRegistered() {
			base.OnRegistered();
			IObject obj = GetIObject();
			if (obj) {
				obj.SetISystem(iSystem);
			}
		}


		public override void OnUnRegistered() {
			base.OnUnRegistered();
			IObject obj = GetIObject();
			if (obj) {
				obj.SetISystem(null);
			}
		}

		IObject GetIObject() {
			return GetComponentInChildren<IObject>();
		}

		Transform slot;
		void OnDrawGizmosSelected() {
			// The slot is looked up once by its hierarchy path and cached for later gizmo draws.
			slot = slot ?? transform.FindByHierarchy(new string[] { "Holding State", "Slot" });
			if (!slot) {
				return;
			}
			Gizmos.color = Color.white;
			Vector3 point = slot.position + (Vector3)restPoint, point2 = point;
			point.x -= 1;
			point.z -= 0.1f;
			point2.x += 1;
			point2.z -= 0.1f;
			Gizmos.DrawLine(point, point2);
			point = point2 = slot.position + (Vector3) restPoint;
			point.y += 0.5f;
			point.z -= 0.1f;
			point2.y -= 0.5f;
			point2.z -= 0.1f;
			Gizmos.DrawLine(point, point2);
		}
	}
}
