/*
 * Defines two layer-name string constants used as shared identifiers.
 */
using UnityEngine;

namespace Core.Enitites
{
    public class Layer
    {
        public const string INTERACTABLE_8 = "Layer_8";
        public const string TOUCHABLE_9 = "Layer_9";
    }
}
