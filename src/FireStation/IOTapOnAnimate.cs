/*
 * A fixed object that fires the isClicked animator trigger and plays its tap sound on every tap;
 * ToStop halts that sound.
 */
using Core.Enitites;
using UnityEngine;

namespace FireStation
{
    [RequireComponent(typeof(Animator))]
    public class IOTapOnAnimate : IObject
    {
        public Animator Animator;
        public AudioClip tapSound;

        public override void Init()
        {
            Animator = GetComponent<Animator>();
            isStatic = true;
        }
        public override bool OnTap(Vector2 worldPos, int pointerId)
        {
            Animator.SetTrigger("isClicked");
            PlaySound(tapSound, true);
            // Returning true marks the tap as handled.
            return true;
        }

        public void ToStop()
        {
            StopSound();
        }
    }
}
