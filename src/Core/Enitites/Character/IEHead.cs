/*
 * Head-slot counterpart of IEEyes. It accepts any dropped item, parents the item to itself and
 * moves it to hatRestPoint minus the item's RestPoint anchor. An attached child's SpriteRenderer
 * gets sorting order 50, which is reset to 0 when the child is removed. A black cross gizmo marks
 * the rest point in the editor.
 */
using UnityEngine;

namespace Core.Enitites.Character {
	/// <summary>
	/// Head slot where hats rest at hatRestPoint.
	/// </summary>
	public class IEHead : IEntity {

		public Vector3 hatRestPoint;

		public IEHead() {

		}

		public override void Init() {
			id = ID.CHARACTER_HEAD;
		}

		public override void OnChildAttached(IEntity child) {
			SpriteRenderer spriteRenderer = child.GetComponent<SpriteRenderer>();
			if(spriteRenderer) {
				// This is one above the eye slot's 49, so a hat draws over glasses within a shared
				// sorting layer.
				spriteRenderer.sortingOrder = 50;
			}
		}

		public override void OnChildRemoved(IEntity child) {
			SpriteRenderer spriteRenderer = child.GetComponent<SpriteRenderer>();
			if(spriteRenderer) {
				spriteRenderer.sortingOrder = 0;
			}
		}

		public override bool OnHandleInteractee(IObject interactee) {
			interactee.SetParent(this, null);
			Vector3 pos = hatRestPoint;
			RestPoint restPoint = interactee.GetComponent<RestPoint>();
			if (restPoint) {
				// For example, hatRestPoint (0, 2, 0) with an anchor of (0, 0.4) puts the hat at
				// (0, 1.6, 0).
				pos -= (Vector3)restPoint.restPoint;
			}
			interactee.MoveTo(pos, null, true);
			return true;
		}

		void OnDrawGizmosSelected() {
			Gizmos.color = Color.black;
			Vector3 point = transform.position + hatRestPoint, point2 = point;
			point.x -= 1;
			point.z -= 0.1f;
			point2.x += 1;
			point2.z -= 0.1f;
			Gizmos.DrawLine(point, point2);
			point = point2 = transform.position + hatRestPoint;
			point.y += 0.5f;
			point.z -= 0.1f;
			point2.y -= 0.5f;
			point2.z -= 0.1f;
			Gizmos.DrawLine(point, point2);
		}

	}
}
