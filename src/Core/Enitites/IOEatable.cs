/*
 * A simple object that can also be released onto a character's mouth; hovering over a mouth
 * notifies it, and OnConsume hides the object by deactivating it.
 */
using UnityEngine;
using Core.Enitites.Character;


namespace Core.Enitites
{
	public class IOEatable : IOSimple
	{

		public override void Init()
		{
			base.Init ();
			onReleaseFilter.AddInteractors (ID.CHARACTER_MOUTH);
		}


		/// <summary>
		/// Hidden, since its being eaten.
		/// </summary>
		public virtual void OnConsume()
		{
			gameObject.SetActive (false);
		}


		public override bool OnHover (IEntity interactor)
		{
			switch (interactor.id) {

			case ID.CHARACTER_MOUTH:
				
				IEMouth mouth = interactor as IEMouth;
				mouth.OnEatableHover (this);

				break;
			}

			// For a mouth this still returns false, because IOSimple only reacts to a hand.
			return base.OnHover (interactor);
		}
	}
}
