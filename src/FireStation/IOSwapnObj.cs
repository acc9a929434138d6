/*
 * A spawned simple object with id 13 that can be dropped in the dustbin, where it is destroyed
 * instead of regenerated.
 */
using Core;
using Core.Enitites;
using UnityEngine;

namespace FireStation
{
    public class IOSwapnObj : IOSimple
    {
        public override void Init()
        {
            base.Init();
            id = 13;
            onReleaseFilter.AddInteractors(ID.DUSTBIN);
        }
        public override bool OnTrashed()
        {
            Destroy(this.gameObject);
            return true;
        }

    }
}
