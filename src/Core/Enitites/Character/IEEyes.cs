/*
 * Holds items dropped onto a character's eye slot. OnHandleInteractee parents the item to this
 * entity and moves it to spectRestPoint, shifted by the item's own RestPoint anchor when it has
 * one. An attached child's SpriteRenderer gets sorting order 49, and removing the child resets it
 * to 0. In the editor, a black cross marks the rest point.
 */
using Core;
using UnityEngine;

namespace Core.Enitites.Character {
    /// <summary>
    /// Eye slot that holds glasses at spectRestPoint, an offset from the eyes.
    /// </summary>
    public class IEEyes : IEntity {
        /// <summary>
        /// Offset from this entity's position. The gizmo adds it to transform.position, so it is
        /// read relative to the eyes.
        /// </summary>
        public Vector3 spectRestPoint;

        public IEEyes() { }

        public override void Init() {
            id = ID.CHARACTER_EYES;
        }

        public override void OnChildAttached(IEntity child) {
            SpriteRenderer spriteRenderer = child.GetComponent<SpriteRenderer>();
            if (spriteRenderer) {
                // This is one less than the 50 that IEHead gives its children, so within a shared
                // sorting layer a hat draws over glasses.
                spriteRenderer.sortingOrder = 49;
            }
        }

        public override void OnChildRemoved(IEntity child) {
            SpriteRenderer spriteRenderer = child.GetComponent<SpriteRenderer>();
            if (spriteRenderer) {
                spriteRenderer.sortingOrder = 0;
            }
        }

        public override bool OnHandleInteractee(IObject interactee) {
            // Any interactee is accepted: there is no check here, and the method always returns
            // true.
            interactee.SetParent(this, null);
            // For example, spectRestPoint (0, 1.2, 0) with an item anchor of (0, 0.2) gives a
            // target of (0, 1.0, 0).
            Vector3 pos = spectRestPoint;
            RestPoint restPoint = interactee.GetComponent<RestPoint>();
            if (restPoint) {
                // Subtracting the item's own anchor lines it up with the rest point.
                pos -= (Vector3)restPoint.restPoint;
            }
            interactee.MoveTo(pos, null, true);
            return true;
        }

        void OnDrawGizmosSelected() {
            Gizmos.color = Color.black;
            // Draws a 2-unit horizontal line and a 1-unit vertical line crossing at the rest
            // point, both at z - 0.1.
            Vector3 point = transform.position + spectRestPoint, point2 = point;
            point.x -= 1;
            point.z -= 0.1f;
            point2.x += 1;
            point2.z -= 0.1f;
            Gizmos.DrawLine(point, point2);
            point = point2 = transform.position + spectRestPoint;
            point.y += 0.5f;
            point.z -= 0.1f;
            point2.y -= 0.5f;
            point2.z -= 0.1f;
            Gizmos.DrawLine(point, point2);
        }
    }
}
