using System;
using System.Collections.Generic;
using GameObjects.GameGraphics.GameButtons;
using UtilsForGames.GameGraphics;
using QuizGameFramework.GameGraphics;
using GameObjects.GamePlayers;
using GameObjects.GameHelper;
using GameObjects.GameAudio;
using GameObjects.GameGraphics;
using Microsoft.Xna.Framework;
using QuizGameFramework.GameManagers;
using GameObjects.GameGraphics.Menus;
using GameObjects.GameGraphics.MenuOptions;
using UtilsForGames.Scenes;
using GameObjects.GameGraphics.Text;
using Microsoft.Xna.Framework.Graphics;
using GameObjects.GameGraphics.Animations;
using GameObjects.GameManager;
using GameObjects.GameMusic;
using GameObjects.GamePlayers.GamePad;
using GameObjects.GamePlayers.GamePad.GamePadButtons;
using GameObjects.GamePlayers.GamePad.GamePadButtons.GamePadButtonsDPad;
using GameObjects.GamePlayers.GamePad.GamePadButtons.GamePadButtonsTriggers;
using GameObjects.GamePlayers.GamePad.GamePadTouch;
using GameObjects.GamePlayers.GamePads;
using GameObjects.GameScripts;
using GameObjects.GameSprite;
using GameObjects.GameTimer;
using GameObjects.GameTutorials;
using GameObjects.GameHelper.Helpers.GameActivities;
using GameObjects.UIHelper;
using QuizGameFramework.GameState;
using UtilsForGames.GameAudio;
using UtilsForGames.GameManagers;
using UtilsForGames.GameState;

namespace QuizGameFramework.GameGraphics
{
    public static class SubmitAnswerButton
    {
        public static GameSprite Button = new GameSprite();


        public static void SetUp()
        {
            Button = new GameSprite("SubmitAnswerButton*", TextureStore.GetTexture("NewGameButton"), 0, 0);
        }


        public static void Display()
        {
            SpriteBatchActions.ScreenGraphics.Add(Button);
            GameSprite buttonSprite = Button as GameSprite;
            List<String> ids = new List<string>();
            ids.Add(Button.GraphicName);
            GamePlayerTouchBoxes.AddToTouchBoxWithId(buttonSprite, ids);
        }


        public static void Remove()
        {
            GamePlayerTouchBoxes.RemoveTouchBoxWithId(Button);
            SpriteBatchActions.RemoveScreenGraphics(Button);
        }
    }

    
}
