/*
 * Supplies fixed screen rectangles for placing question images, either as raw values or as values
 * passed through SharedValues.GetSizedValue.
 */
using GameObjects.GameGraphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using QuizGameFramework.GameManagers;
using GameObjects.GameManager;

namespace QuizGameFramework.GameGraphics
{
    public static class Utilites
    {
        /// <summary>
        /// Computed once, when the class is first used, so later changes to the window size do not
        /// update it.
        /// </summary>
        public static Rectangle MaxFixedImagePosition = new Rectangle(100, 140, (SharedValues.WindowWidth / 2), SharedValues.WindowHeight / 4);

        public static Rectangle GetImageSizeWithinLimits(Rectangle MaxPosition, Rectangle currentPosition)
        {
            // Windows wider than AndroidSmallerSamsung get the fixed rectangle (110, 180, 160,
            // 120); other windows get each value sized on its own axis.
            if (SharedValues.WindowWidth > SharedValues.AndroidSmallerSamsung.Width)
            {
                return new Rectangle(110, 180, 160, 120);
            }

            int x = SharedValues.GetSizedValue(110, 0).X;      
            int y = SharedValues.GetSizedValue(0, 180).Y;
            int width = SharedValues.GetSizedValue(160, 0).X;
            int height = SharedValues.GetSizedValue(0, 120).Y;

            return new Rectangle(x, y, width, height);
        }
    }

    public enum answerLayout { TOP_TO_BOTTOM, LEFT_TO_RIGHT };
}
