using System.Collections.Generic;
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using Microsoft.Xna.Framework;

namespace GameObjects.GameScreens
{
    /// <summary>
    /// This class allows you to add a box and text on screen. Useful for showing dialog etc e.g current score and time and press A to continue on a popup dialog box
    /// </summary>
    public class OverLayBox
    {
        private static string BoxSpriteName = "OverLayBox";
        private static string BoxName = "OverlayBox*";
        private static string TextName = "OverlayText_";
        /// <summary>
        /// Gets every text name added. Entries are never taken out, and because names repeat across
        /// calls (OverlayText_1* and so on) the list can hold duplicates.
        /// </summary>
        private static List<string> BoxTextSpriteNames = new List<string>();

        /// <summary>
        /// Adds text and a box to the screen
        /// </summary>
        /// <param name="TextToDisplay">Text to display on screen</param>
        /// <param name="boxColour"></param>
        /// <param name="textColour"></param>
        public static void AddOverlay(List<string> TextToDisplay, Color boxColour, Color textColour)
        {
            AddBox(boxColour);
            AddText(TextToDisplay, textColour);
        }

        /// <summary>
        /// Add text and an overlay box to the screen
        /// </summary>
        /// <param name="TextToDisplay">Text to display on screen</param>
        public static void AddOverlay(List<string> TextToDisplay)
        {
            AddBox();
            AddText(TextToDisplay);
        }

        /// <summary>
        /// Add the text to the screen
        /// </summary>
        /// <param name="TextToDisplay">Text to display on screen</param>
        public static void AddText(List<string> TextToDisplay)
        {
            AddText(TextToDisplay, Color.White);
        }

        /// <summary>
        /// Add the text to the screen
        /// </summary>
        /// <param name="TextToDisplay">Text to display on screen</param>
        /// <param name="colour"></param>
        public static void AddText(List<string> TextToDisplay, Color colour)
        {
            // Text starts one sized 50-unit step below a quarter of the window height, centred
            // horizontally. Example: height 800 and a step of 50 give startY 250.
            var textSpacing = SharedValues.GetSizedValue(50).Y;
            var startY = SharedValues.WindowHeight / 4 + textSpacing;
            AddText(TextToDisplay, SharedValues.WindowWidth / 2, startY, colour);
        }

        /// <summary>
        /// Add the text to the screen
        /// </summary>
        /// <param name="TextToDisplay">Text to display on screen</param>
        public static void AddText(List<string> TextToDisplay, Point position, Color color)
        {
            AddText(TextToDisplay, position.X, position.Y, color);
        }

        /// <summary>
        /// Add the text to the screen
        /// </summary>
        /// <param name="TextToDisplay">Text to display on screen</param>
        public static void AddText(List<string> TextToDisplay, int startX ,int startY, Color color)
        {
            // x is increased before use, so names start at OverlayText_1* and the first line sits
            // one line-height plus spacer below startY. Example: a line height of 20 and spacer 10
            // put lines at startY + 30, + 60 and so on.
            var x = 0;
            var spacer = SharedValues.GetSizedValue(10).Y;
            foreach (var text in TextToDisplay)
            {
                x++;
                var gameText = new GameText();
                // Names depend only on the line index, so a later call reuses the names of an
                // earlier one.
                gameText.GraphicName = TextName + x + "*";
                gameText.Value = text;
                gameText.TextFont = SharedValues.Font;
                gameText.FixedPosition = true;
                gameText.TextColour = color;
                gameText.TextPosition = new Vector2(startX, startY + (gameText.TextFont.MeasureString("0").Y + spacer) * x);
                // startX is the centre of each line, not its left edge.
                gameText.CenterOrigin = true;
                SpriteBatchActions.AddScreenGraphics(gameText);
                BoxTextSpriteNames.Add(gameText.GraphicName);
            }
        }

        /// <summary>
        /// Add a box to the screen
        /// </summary>
        public static void AddBox()
        {
            AddBox(Color.Navy);
        }

        /// <summary>
        /// Add a box to the screen
        /// </summary>
        public static void AddBox(Color colour)
        {
            // The box is inset a tenth of the width on each side and covers the middle third
            // vertically. Example: 1000 by 900 gives x 100, width 800, y 300, height 300.
            var startX = SharedValues.WindowWidth / 10;
            var overlayWidth = SharedValues.WindowWidth - ((SharedValues.WindowWidth / 10) * 2);
            var sprite = new GameGraphics.GameSprite(BoxName, TextureStore.GetTexture(BoxSpriteName), startX, SharedValues.WindowHeight / 3);
            sprite.ModifySpriteSize(overlayWidth, SharedValues.WindowHeight / 3, false);
            sprite.FixedPosition = true;
            sprite.Colour = colour;
            SpriteBatchActions.AddScreenGraphics(sprite); 
        }

        /// <summary>
        /// Removes the current overlay and its text
        /// </summary>
        public static void RemoveOverlay()
        {
            // Removes the box and every text name recorded so far, including text added through
            // AddText alone.
            SpriteBatchActions.RemoveScreenGraphics(BoxName);     
            foreach (var t in BoxTextSpriteNames)
            {
                SpriteBatchActions.RemoveScreenGraphics(t);
            }
        }
    }
}
