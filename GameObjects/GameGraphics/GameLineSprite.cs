/*
 * A line for the draw list, as data only: its two end points, colour and thickness, tagged as a
 * LineSprite.
 */
using Microsoft.Xna.Framework;

namespace GameObjects.GameGraphics
{
    public class GameLineSprite : ScreenGraphic
    {
        public Vector2 LineStartPosition { get; set; }
        public Vector2 LineEndPosition { get; set; }
        public Color Colour { get; set; }
        public int Thickness { get; set; }

        public GameLineSprite()
            : base(ScreenGraphicType.LineSprite)
        {
        }
    }
}
