using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GameObjects.GameGraphics
{
    /// <summary>
    /// A texture cut into rows x columns sprites of the same size, numbered from 0 left to right, top to bottom
    /// </summary>
    public class SpriteAtlasHandler
    {
        private int rows;
        private int columns;
        /// <summary>
        /// getNextDestinationRectangle advances before reading, so its first call returns sprite 1,
        /// not 0.
        /// </summary>
        private int currentSpriteId = 0;

        public Texture2D Texture { get; private set; }

        public bool UseOverrideValues { get; set; }

        public int TotalSprites
        {
            get { return rows * columns; }
        }

        public SpriteAtlasHandler(Texture2D texture, int rows, int columns)
        {
            Texture = texture;
            this.rows = rows;
            this.columns = columns;
        }

        /// <summary>
        /// The rectangle of the texture that holds the sprite
        /// </summary>
        public Rectangle destinationRectangle(int spriteId)
        {
            // Integer division drops leftover pixels. A 100 px wide texture with 3 columns gives
            // 33 px sprites, and sprite 4 starts at x = (4 % 3) * 33 = 33 on row 4 / 3 = 1.
            int width = Texture.Width / columns;
            int height = Texture.Height / rows;
            return new Rectangle((spriteId % columns) * width, (spriteId / columns) * height, width, height);
        }

        /// <summary>
        /// The rectangle of the sprite after the last one given, back to the first after the last sprite
        /// </summary>
        public Rectangle getNextDestinationRectangle()
        {
            // Wraps back to 0 after the last sprite. Zero rows or columns make TotalSprites 0, and
            // this then throws DivideByZeroException.
            currentSpriteId = (currentSpriteId + 1) % TotalSprites;
            return destinationRectangle(currentSpriteId);
        }
    }
}
