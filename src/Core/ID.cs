/*
 * Collects integer identifier constants for object kinds; every value shown is distinct, with the
 * character and its parts grouped at 100 to 104.
 */
using UnityEngine;

namespace Core
{
    public class ID
    {
        public const int CHARACTER = 100;
        /// <summary>
        /// Body-part ids follow directly after CHARACTER.
        /// </summary>
        public const int CHARACTER_HAND = 101;
        public const int CHARACTER_HEAD = 102;
        public const int CHARACTER_EYES = 103;
        public const int CHARACTER_MOUTH = 104;
        public const int GROUND = 3;
        public const int FRUIT = 4;
        public const int WALL = 5;
        public const int PALETTE = 6;
        public const int GROUNDSURFACE = 7;
        public const int SIMPLE = 8;
        public const int CHAIR = 9;
        //Cloathing
        public const int HAT = 10;
        public const int SPECTACLE = 11;

        //main cleanlinessmeter
        public const int DUSTBIN = 20;
        public const int DUSTBIN_TOP = 21;

        //other pickables:
        public const int GLASS = 24;

        //states
        public const int COUNTER_SURFACE = 25;
    }
}
