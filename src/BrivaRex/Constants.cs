namespace BrivaRex
{
    /// <summary>
    /// With PPU 100, a 200-pixel sprite spans 2 world units.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Pixel Per Unit of a Sprite.
        /// </summary>
        public const float PPU = 100f;
    }
}
