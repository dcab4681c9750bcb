/*
 * Creates, shows and removes the submit answer button, both as a sprite and as a touch area
 * registered under its graphic name.
 */
using System;
using System.Collections.Generic;
using QuizGameFramework.GameGraphics;
using GameObjects.GamePlayers;
using GameObjects.GameGraphics;
using Microsoft.Xna.Framework;
using QuizGameFramework.GameManagers;
using Microsoft.Xna.Framework.Graphics;
using GameObjects.GameGraphics.Animations;
using GameObjects.GameManager;
using GameObjects.GamePlayers.GamePad;

namespace QuizGameFramework.GameGraphics
{
    public static class SubmitAnswerButton
    {
        public static GameSprite Button = new GameSprite();


        public static void SetUp()
        {
            // Replaces the default sprite from the field initializer with one named
            // SubmitAnswerButton* at (0, 0), using the NewGameButton texture; calling Display
            // before SetUp would use the default sprite.
            Button = new GameSprite("SubmitAnswerButton*", TextureStore.GetTexture("NewGameButton"), 0, 0);
        }


        public static void Display()
        {
            SpriteBatchActions.ScreenGraphics.Add(Button);
            List<String> ids = new List<string>();
            ids.Add(Button.GraphicName);
            // The touch box is registered with a list holding only the button's own graphic name.
            GamePlayerTouchBoxes.AddToTouchBoxWithId(Button, ids);
        }


        public static void Remove()
        {
            GamePlayerTouchBoxes.RemoveTouchBoxWithId(Button);
            SpriteBatchActions.RemoveScreenGraphics(Button);
        }
    }

    
}
