/*
 * Draws a centred box with lines of text over the screen, and later removes it. AddBox must run
 * before AddText, because the text is positioned from the box. Every sprite goes into both the
 * live and the backup sprite lists, so it can be removed from both by name. The box is held in a
 * static field, so each new overlay replaces the tracked box.
 */
using System;
using System.Collections.Generic;

using GameObjects.GameGraphics;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameObjects.GameLoaders;
using GameObjects.GameManager;


namespace TheMaskQuiz.GameScreens
{
    public class LevelCompleteOverlay
    {
        static GameSprite Box;
        static string BoxSpriteName = "LevelCompleteBox";
        static List<String> BoxTextSpriteNames = new List<string>();
        public static void AddLevelCompleteOverlay(List<String> TextToDisplay)
        {
            AddBox();
            AddText(TextToDisplay);
            // The sprite batch is drawn straight after the box and text are added.
            SpriteBatchActions.DrawSpriteBatch();
        }

        public static void AddLevelCompleteOverlay(List<String> TextToDisplay, Color color)
        {
            AddBox();
            AddText(TextToDisplay, color);
            SpriteBatchActions.DrawSpriteBatch();
        }

        public static void AddText(List<String> TextToDisplay)
        {
            // White is the default text colour.
            AddText(TextToDisplay, Color.White);
        }

        public static void AddText(List<String> TextToDisplay, Color color)
        {
            // Text is centred horizontally on the box and measured from 10 pixels below the box's
            // top edge.
            int startX = Box.Position.Center.X;
            int startY = (Box.Position.Top + 10);
            AddText(TextToDisplay, startX, startY, color);
        }

        public static void AddText(List<String> TextToDisplay, int startX, int startY, Color color)
        {
            int index = 0;
            foreach (String text in TextToDisplay)
            {
                // The index starts at 1, so with a start of top + 10, the first line sits at top +
                // 65 and the second at top + 120.
                index++;
                GameText newText = new GameText();
                // Each name is numbered so that each line can be removed by name later.
                newText.GraphicName = "LevelCompleteText" + index + "*";
                newText.Value = text;
                newText.TextPosition = new Vector2(startX, startY + 55*index);
                newText.TextFont = SharedValues.Font;
                newText.FixedPosition = true;
                newText.TextColour = color;
                newText.Scale = new Vector2(1.4f, 1.4f);
                newText.CenterOrigin = true;
                newText.SetCenterOrigin();
                SpriteBatchActions.AddScreenGraphics(newText);
                SpriteBatchActionsBackup.AddScreenGraphics(newText);
                BoxTextSpriteNames.Add(newText.GraphicName);            
            }
        }

        public static void AddBox()
        {
            // The box starts at a scaled (100, 300), is resized to a scaled 300 by 250, and is
            // then centred.
            Box = new GameSprite(BoxSpriteName, TextureStore.GetTexture("OverLayBox"), SharedValues.GetSizedValue(100, 0).X, SharedValues.GetSizedValue(0, 300).Y);
            Box.ModifySpriteSize(SharedValues.GetSizedValue(300, 0).X, SharedValues.GetSizedValue(0, 250).Y, false);
            // Centring example: on a 480-pixel-wide window, a 300-pixel box gets x = 240 - 150 =
            // 90.
            Box.ModifyPosition(SharedValues.WindowWidth / 2 - Box.Position.Width / 2, SharedValues.WindowHeight / 2 - Box.Position.Height / 2);
            Box.FixedPosition = true;
            Box.Colour = Color.DarkKhaki;
            SpriteBatchActions.AddScreenGraphics(Box);
            SpriteBatchActionsBackup.AddScreenGraphics(Box);
        }

        public static void RemoveLevelCompleteOverlay()
        {
            SpriteBatchActions.RemoveScreenGraphics(BoxSpriteName);
            SpriteBatchActionsBackup.RemoveScreenGraphics(BoxSpriteName);
            // The name list is not cleared here, so the names from every overlay added so far are
            // removed again on each call.
            foreach (String spriteName in BoxTextSpriteNames)
            {
                SpriteBatchActions.RemoveScreenGraphics(spriteName);
                SpriteBatchActionsBackup.RemoveScreenGraphics(spriteName);
            }
        }
    }
}
