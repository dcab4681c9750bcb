/*
 * Draws a debug grid of pink one-pixel lines across the window at every LineGap pixels, vertical
 * first and then horizontal. Each line is registered with SpriteBatchActions under a generated
 * name, and the names are kept so the whole grid can be taken down again.
 */
using GameObjects.GameManager;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework.Graphics;

namespace GameObjects.GameGraphics
{
    public static class GameDebugLines
    {
        private static String debugLinePrefix = "DebugLine_";
        private static List<String> debugLineNames = new List<string>();
        public static int LineGap = 25;

        /// <summary>
        /// Numbering comes from how many names are already stored, so the first line is
        /// "DebugLine_1*", the next "DebugLine_2*", and so on; this only works because each name is
        /// added to the list right after it is made.
        /// </summary>
        private static String GetNextName()
        {
            return debugLinePrefix + (debugLineNames.Count + 1) + "*";
        }

        public static void Remove2DDebugLines()
        {
            foreach (String s in debugLineNames)
            {
                GameObjects.GameGraphics.SpriteBatchActions.RemoveScreenGraphics(s);
            }
        }

        /// <summary>
        /// The old grid must be removed before the list is replaced, since the removal walks the
        /// old names. LineGap must be positive or the loops never end; with a width of 800 and a
        /// gap of 25, x runs 0, 25 … 800, giving 33 vertical lines, and the inclusive test adds a
        /// line on the far edge.
        /// </summary>
        public static void Add2DDebugLines()
        {
            Remove2DDebugLines();
            debugLineNames = new List<string>();

            int x = 0;
            GameLineSprite gameLine;
            while (x <= SharedValues.WindowWidth)
            {
                gameLine = new GameLineSprite();
                gameLine.GraphicName = GetNextName();
                gameLine.LineStartPosition = new Vector2(x, 0);
                gameLine.LineEndPosition = new Vector2(x, SharedValues.WindowHeight);
                gameLine.Thickness = 1;
                gameLine.Colour = Color.Pink;

                debugLineNames.Add(gameLine.GraphicName);
                GameObjects.GameGraphics.SpriteBatchActions.AddScreenGraphics(gameLine);
                x += LineGap;
            }

            int y = 0;
            while (y <= SharedValues.WindowHeight)
            {
                GameLineSprite gameLine2 = new GameLineSprite();
                gameLine2.GraphicName = GetNextName();
                gameLine2.LineStartPosition = new Vector2(0, y);
                gameLine2.LineEndPosition = new Vector2(SharedValues.WindowWidth, y);
                gameLine2.Thickness = 1;
                gameLine2.Colour = Color.Pink;

                debugLineNames.Add(gameLine2.GraphicName);
                GameObjects.GameGraphics.SpriteBatchActions.AddScreenGraphics(gameLine2);
                y += LineGap;
            }

        }

    }
}
