/*
 * A tool object that tilts to a set angle while held and, when trashed, is either destroyed or
 * regenerated where it started. Init caches its height, local position and parent for later use.
 * Release positioning and trashing read those cached values, so Init must run before either of
 * them.
 */
using Core;
using Core.Enitites;
using UnityEngine;

namespace FireStation
{
    public class IOSimpleDegree : IOSimple
    {
        /// <summary>
        /// Z rotation in degrees applied on selection; the default of -90 turns the object a
        /// quarter turn clockwise.
        /// </summary>
        public int degree = -90;
        /// <summary>
        /// When set, release only resets the rotation to zero; position is not changed here.
        /// </summary>
        public bool onReleaseGetOrigPos;
        float height;
        public bool isDustBin;
        public bool isNotCreated;
        Transform origParent;
        Vector3 origPos;


        public override void Init()
        {
            base.Init();
            height = Height;
            origPos = LocalPosition;
            origParent = transform.parent;
            // Tools flagged as dustbin items also accept release over the dustbin.
            if (isDustBin) onReleaseFilter.AddInteractors(ID.DUSTBIN);
        }
        protected override void OnSelected()
        {
            base.OnSelected();
            transform.eulerAngles = new Vector3(0, 0, degree);
        }
        public override Vector3 PositionAfterSettingBottom(float bottomInWorld)
        {
            Vector3 newPos = transform.position;
            // Centres the collider on the given bottom: half the cached height up, less the
            // collider offset.
            newPos.y = bottomInWorld + height / 2 - MainCollider.offset.y;
            return newPos;
        }
        public override void OnReleased()
        {
            base.OnReleased();
            if (onReleaseGetOrigPos)
            {
                transform.eulerAngles = new Vector3(0, 0, 0);
            }
        }
        public void OnHandleByHandler()
        {
            transform.eulerAngles = new Vector3(0, 0, 0);
        }
        public override bool OnTrashed()
        {
            // Objects flagged as not created are destroyed outright; others start Regenerate as a
            // coroutine on iSystem, with the parent and local position cached in Init.
            if (isNotCreated)
            {
                Destroy(this.gameObject);
                return true;
            }
            iSystem.StartCoroutine(Regenerate(origParent, origPos));
            return true;
        }
    }
}
