/*
 * Draws solid shapes by stretching one white 1x1 texture. A rectangle is that pixel scaled to the
 * rectangle, an outline is four such strips, and a line is the pixel rotated to the line's angle.
 * Every call draws into SharedValues.SpriteBatch, so it must run between that batch's Begin and
 * End.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameObjects.GameManager;

namespace GameObjects.GameGraphics
{
    /// <summary>
    /// Draws lines and boxes inside the sprite batch that SpriteBatchActions has begun
    /// </summary>
    public static class Primitives2D
    {
        private static Texture2D pixel;

        private static Texture2D Pixel
        {
            get
            {
                // A texture belongs to one device, so the pixel is made again when the batch's
                // device changes.
                if (pixel == null || pixel.GraphicsDevice != SharedValues.SpriteBatch.GraphicsDevice)
                {
                    pixel = new Texture2D(SharedValues.SpriteBatch.GraphicsDevice, 1, 1);
                    pixel.SetData(new Color[] { Color.White });
                }
                return pixel;
            }
        }

        public static void FillRectangle(Rectangle rect, Color color)
        {
            SharedValues.SpriteBatch.Draw(Pixel, rect, color);
        }

        public static void DrawRectangle(Rectangle rect, Color color, int thickness)
        {
            FillRectangle(new Rectangle(rect.X, rect.Y, rect.Width, thickness), color);
            // Strips are inset by the thickness, so the outline stays inside rect: for 0,0,10,10
            // with thickness 2, the bottom strip spans y 8 to 10.
            FillRectangle(new Rectangle(rect.X, rect.Bottom - thickness, rect.Width, thickness), color);
            FillRectangle(new Rectangle(rect.X, rect.Y, thickness, rect.Height), color);
            FillRectangle(new Rectangle(rect.Right - thickness, rect.Y, thickness, rect.Height), color);
        }

        public static void DrawLine(Vector2 start, Vector2 end, Color color, int thickness)
        {
            Vector2 line = end - start;
            float angle = (float)Math.Atan2(line.Y, line.X);
            // Origin (0, 0.5) centres the thickness on the line. The x scale is the length: from
            // (0,0) to (3,4) the pixel is stretched to 5.
            SharedValues.SpriteBatch.Draw(Pixel, start, null, color, angle, new Vector2(0, 0.5f), new Vector2(line.Length(), thickness), SpriteEffects.None, 0);
        }
    }
}
