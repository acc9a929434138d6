using System.Collections;
using UnityEngine;
using Core.Enitites.Character;

namespace Core.Enitites
{
    public class IOSimple : IObject
    {
        public override void Init() {
            id = ID.SIMPLE;

			onReleaseFilter.AddInteractors (ID.GROUND, ID.CHAIR, ID.WALL, ID.GROUNDSURFACE, ID.CHARACTER_HAND);
        }

		public override bool OnHover(IEntity interactor) {
			switch (interactor.id)
			{
			case ID.CHARACTER_HAND:
				IEHand hand = interactor as IEHand;
				// Only the hand reacts; every other hover returns false.
				return hand.OnNearbyInteractee(this);
			}

			return false;
		}

		public virtual bool OnTrashed()
		{
			// Default trashes nothing, so the bin plays no sound; subclasses return true to get
			// it.
			return false;
		}

		/// <summary>
		/// Set the reborn object to a new parent at new location.
		/// </summary>
		public virtual IEnumerator Regenerate(Transform newParent, Vector3 localPos)
		{
			// Hidden 2 seconds, then shown under newParent at localPos.
			gameObject.SetActive (false);

			yield return new WaitForSeconds (2);

			gameObject.SetActive (true);
			transform.SetParent (newParent);
			LocalPosition = localPos;
		}
    }
}
