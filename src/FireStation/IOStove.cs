/*
 * A fixed stove that holds one object with id 26 or 27 on its baseline and shows its on sprite
 * while something sits there. OnHandleInteractee refuses when any child already carries an
 * IObject. Otherwise it parents and positions the interactee, and for id 26 starts the cooking pot
 * animation. Removing a child stops that animation and shows the off sprite.
 */
using Core.Enitites;
using UnityEngine;

namespace FireStation
{
    public class IOStove : IObject
    {
        public Vector3 baseLine;
        SpriteRenderer spriteRenderer;
        public Sprite on, off;

        public override void Init()
        {
            isStatic = true;
            id = 19;
            // Only ids 26 and 27 may be released onto the stove.
            onReleaseFilter.AddInteractors(26, 27);
            spriteRenderer = GetComponent<SpriteRenderer>();
            spriteRenderer.sprite = off;
        }
        public override bool OnHandleInteractee(IObject interactee)
        {
            // Returning false refuses the drop while a child IObject is present, so only one item
            // sits on the stove.
            if (isOccupied()) return false;
            // baseLine is in stove-local space; it is converted to world space so its y can feed
            // PositionAfterSettingBottom.
            Vector3 newPos = transform.TransformPoint(baseLine);
            switch (interactee.id)
            {
                case 26:
                    SetPosition(interactee, newPos);
                    ((IOCookingPot)interactee).StartCookingAnimation();
                    break;
                case 27:
                    SetPosition(interactee, newPos);
                    break;
            }
            // Ids other than 26 and 27 are still reported as handled, without being moved.
            return true;
        }
        void SetPosition(IObject interactee, Vector3 newPos)
        {
            interactee.SetParent(this, null);
            // The item reports where its centre must be for its bottom to rest at the baseline
            // height; that point is converted back to stove-local space, and x and z are then
            // snapped to the baseline.
            newPos = transform.InverseTransformPoint(interactee.PositionAfterSettingBottom(newPos.y));
            newPos.x = baseLine.x;
            newPos.z = baseLine.z;
            interactee.MoveTo(newPos, null, true);
            ChangeSprite();
        }

        public override void OnChildRemoved(IEntity child)
        {
            // The cast only succeeds for cooking pots; the sprite resets for any removed child.
            if (child as IOCookingPot) ((IOCookingPot)child).StopCookingAnimation();
            spriteRenderer.sprite = off;
        }

        void ChangeSprite()
        {
            spriteRenderer.sprite = on;
        }

        bool isOccupied()
        {
            foreach (Transform child in transform)
                if (child.GetComponent<IObject>()) return true;

            return false;
        }

        private void OnDrawGizmosSelected()
        {
            Gizmos.color = Color.red;
            // Draws the baseline across the stove's width, centred on baseLine.x, as a placement
            // aid in the editor.
            Vector3 left = new Vector3(-Width * .5f + baseLine.x, baseLine.y, baseLine.z);
            Vector3 right = new Vector3(Width * .5f + baseLine.x, baseLine.y, baseLine.z);
            left = transform.TransformPoint(left);
            right = transform.TransformPoint(right);
            Gizmos.DrawLine(left, right);
        }
    }
}
