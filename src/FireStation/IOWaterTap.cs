/*
 * A tap that toggles running water on each tap, showing a child named water and looping a sound.
 * It fills any liquid carriers among its interactors with its colour. FillWater lets a carrier be
 * filled later, but only while the tap is on.
 */
using Core.Enitites;
using UnityEngine;

namespace FireStation
{
    public class IOWaterTap : IObject, ILiquidFiller
    {
        GameObject watertap;
        AudioClip clip;
        bool isTap = false;
        public Color liquidColor = Color.blue;
        public override void Init()
        {
            id = 26;
            watertap = transform.Find("water").gameObject;
            watertap.SetActive(false);
            // Loaded from a Resources path; looping is turned on so the sound runs until the tap
            // is turned off.
            clip = Resources.Load<AudioClip>("Audio/tap water edited");
            audioSource.loop = true;
        }
        public override bool OnTap(Vector2 worldPos, int pointerId)
        {
            isTap = !isTap;
            if (isTap) PlaySound(clip, true);
            else
            {
                StopSound();
            }

            watertap.SetActive(isTap);
            // On each tap, whether turning on or off, every interacting liquid carrier is passed
            // this filler and an amount of 1.
            foreach (var entity in GetCastedInteractors())
            {
                if (entity as IOLiquidCarrier)
                {
                    ((IOLiquidCarrier)entity).FillLiquid(this, 1);
                }
            }
            return true;
        }

        public Color GetLiquidColor()
        {
            return liquidColor;
        }

        public IEntity GetEntity()
        {
            return this;
        }

        public void FillWater(IEntity entity)
        {
            // The cast is unchecked, so the entity must be an IOLiquidCarrier.
            if (isTap) ((IOLiquidCarrier)entity).FillLiquid(this, 1);
        }
    }

}
