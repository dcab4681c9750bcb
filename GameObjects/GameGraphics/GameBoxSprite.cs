/*
 * Boxes for the draw list, held as data only. GameBoxSprite keeps an outline's rectangle, colour
 * and thickness. GameFilledBoxSprite reuses those fields under its own graphic type, so whatever
 * draws them can tell the two apart by GraphicType.
 */
using Microsoft.Xna.Framework;

namespace GameObjects.GameGraphics
{
    /// <summary>
    /// The outline of a box
    /// </summary>
    public class GameBoxSprite : ScreenGraphic
    {
        public Rectangle BoxRectangle { get; set; }
        public Color Colour { get; set; }
        public int Thickness { get; set; }

        public GameBoxSprite()
            : base(ScreenGraphicType.BoxSprite)
        {
        }

        /// <summary>
        /// Lets a subclass give its own graphic type while keeping the box's fields.
        /// </summary>
        protected GameBoxSprite(ScreenGraphicType type)
            : base(type)
        {
        }
    }

    /// <summary>
    /// A box filled with its colour
    /// </summary>
    public class GameFilledBoxSprite : GameBoxSprite
    {
        public bool BoundingBox { get; set; }

        public GameFilledBoxSprite()
            : base(ScreenGraphicType.FilledBoxSprite)
        {
        }

        public Rectangle GetBoundingRectangle()
        {
            return BoxRectangle;
        }
    }
}
