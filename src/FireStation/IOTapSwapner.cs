/*
 * A source object that hands out a fresh copy on every press. It spawns swapnObj as a child at its
 * own origin, prepares the copy and forwards the pointer-down to it, so the copy is what receives
 * the press.
 */
using Core;
using Core.Enitites;
using UnityEngine;

namespace FireStation
{
    public class IOTapSwapner : IObject
    {
        public GameObject swapnObj;
        public override void Init()
        {
            id = ID.SIMPLE;
            onReleaseFilter.AddInteractors(ID.GROUND, ID.CHAIR, ID.WALL, ID.GROUNDSURFACE, ID.CHARACTER_HAND);
        }
        public override IObject OnPointerDown(Vector2 worldPos, int pointerId)
        {
            // The prefab must carry an IOSwapnObj component for the calls that follow.
            IOSwapnObj swap = Instantiate(swapnObj, Vector3.zero, Quaternion.identity, transform).GetComponent<IOSwapnObj>();
            swap.transform.parent = transform;
            swap.transform.localPosition = Vector3.zero;
            swap.SetISystem();
            swap.OnReleased();
            return swap.OnPointerDown(worldPos, pointerId);
        }
    }
}
