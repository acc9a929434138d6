/*
 * Contract for a liquid source: it exposes its entity and the colour of liquid it supplies.
 */
using Core.Enitites;
using UnityEngine;

namespace FireStation
{
    public interface ILiquidFiller
    {
        IEntity GetEntity();
        Color GetLiquidColor();
    }

}
