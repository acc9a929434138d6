/*
 * A dustbin lid that can be dropped onto a dustbin; when it is reparented while sitting on one,
 * that bin is reopened before the parent changes.
 */
using UnityEngine;
using Core.Systems;

namespace Core.Enitites
{
	public class IODustbinTop : IOSimple
	{
		public override void Init()
		{
			base.Init ();
			id = ID.DUSTBIN_TOP;
			onReleaseFilter.AddInteractors (ID.DUSTBIN);
		}



		public override void SetParent (IEntity parent, Transform parentTransform = null)
		{
			if (Parent && Parent.id == ID.DUSTBIN) {
				IODustbin dustbin = (IODustbin)Parent;
				dustbin.isClosed = false;
			}
			base.SetParent (parent, parentTransform);
		}


	}
}
