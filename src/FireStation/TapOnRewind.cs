/*
 * A fixed object whose presses alternate between playing the ladder start and ladder rewind
 * animations, with the tap sound each time. OnPointerDown returns null instead of an object.
 */
using Core.Enitites;
using UnityEngine;

namespace FireStation
{
    [RequireComponent(typeof(Animator))]
    public class TapOnRewind : IObject
    {
        public Animator Animator;
        public AudioClip tapSound;
        /// <summary>
        /// True means the next press plays the start animation; each press flips it.
        /// </summary>
        bool isSwitching = true;
        public override void Init()
        {
            Animator = GetComponent<Animator>();
            isStatic = true;
        }

        public override IObject OnPointerDown(Vector2 worldPoint, int pointerId)
        {
            if (isSwitching)
            {
                isSwitching = !isSwitching;
                Animator.Play("FireTruck_Ladder_Start");
            }
            else
            {
                isSwitching = !isSwitching;
                Animator.Play("FireTruck_Ladder_Rewind");
            }
            PlaySound(tapSound, true);
            return null;
        }
    }
}
