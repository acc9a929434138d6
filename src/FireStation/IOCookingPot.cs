using Core.Enitites;
using UnityEngine;

namespace FireStation
{
    /// <summary>
    /// The pot that cooks on the stove (19); its Animator's "cooking" shows it.
    /// </summary>
    [RequireComponent(typeof(Animator))]
    public class IOCookingPot : IOSimple
    {
        Animator animator;

        public override void Init()
        {
            base.Init();
            id = 26;
            onReleaseFilter.AddInteractors(19);
            animator = GetComponent<Animator>();
        }

        public void StartCookingAnimation()
        {
            animator.SetBool("cooking", true);
        }

        public void StopCookingAnimation()
        {
            animator.SetBool("cooking", false);
        }
    }
}
