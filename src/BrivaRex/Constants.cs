namespace BrivaRex
{
    public static class Constants
    {
        /// <summary>
        /// Pixel Per Unit of a Sprite.
        /// </summary>
        public const float PPU = 100f;
    }
}
