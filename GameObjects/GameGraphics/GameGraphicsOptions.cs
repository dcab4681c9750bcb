using Microsoft.Xna.Framework;

namespace GameObjects.GameGraphics
{
    public enum SpriteBatchDrawMode
    {
        BLUR,
        BLOCKY
    }

    /// <summary>
    /// Chooses the point GameSprite.RotationOrigin returns.
    /// </summary>
    public enum RotationOriginOption
    {
        CENTER,
        ATLAS_HANDLER_CENTER,
        TOP_LEFT,
        TOP_RIGHT,
        BOTTOM_LEFT,
        BOTTOM_RIGHT,
        CUSTOM
    }

    /// <summary>
    /// The pixels of a sprite drawn at one size, kept for pixel collisions
    /// </summary>
    public class Collision2DCacheItem
    {
        /// <summary>
        /// Rectangle.Empty marks an item made without a source rectangle.
        /// </summary>
        public Rectangle SourceRectangle { get; set; }
        public int Height { get; set; }
        public int Width { get; set; }
        /// <summary>
        /// A texture with a different hash code misses the cache.
        /// </summary>
        public int TextureHashCode { get; set; }
        public Color[] ColorArray { get; set; }
    }
}
