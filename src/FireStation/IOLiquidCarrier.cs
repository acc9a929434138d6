using Core;
using Core.Enitites;
using Core.Enitites.Character;
using UnityEngine;

namespace FireStation
{
    /// <summary>
    /// A glass: an ILiquidFiller fills it, its liquid is shown by a child sprite of the liquid's
    /// colour, and held over the character's mouth it is drunk.
    /// </summary>
    public class IOLiquidCarrier : IOSimple
    {
        public SpriteRenderer liquid;
        float amount;

        public override void Init()
        {
            base.Init();
            id = ID.GLASS;
            // The water tap (26) fills it and the mouth drinks it.
            onReleaseFilter.AddInteractors(26, ID.CHARACTER_MOUTH);
            liquid.gameObject.SetActive(false);
        }

        public void FillLiquid(ILiquidFiller from, float amount)
        {
            this.amount += amount;
            liquid.color = from.GetLiquidColor();
            liquid.gameObject.SetActive(true);
        }

        public override bool OnHandleInteractor(IEntity interactor)
        {
            IOWaterTap tap = interactor as IOWaterTap;
            if (tap) tap.FillWater(this);
            return base.OnHandleInteractor(interactor);
        }

        public override bool OnHover(IEntity interactor)
        {
            IEMouth mouth = interactor as IEMouth;
            if (mouth && amount > 0)
            {
                mouth.OnDrinkableHover(this);
                mouth.Drink();
                amount = 0;
                liquid.gameObject.SetActive(false);
            }
            return base.OnHover(interactor);
        }
    }
}
