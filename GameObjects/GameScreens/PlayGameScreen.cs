using GameObjects.GameGraphics;
using GameObjects.GameManager;
using GameObjects.GameRules;
using GameObjects.GamePlayers.GamePad;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using System;

namespace GameObjects.GameScreens
{
    /// <summary>
    /// Play Game screen - Use for the main game that you wish the player to interact with 
    /// </summary>
    public class PlayGameScreen : GameScreen
    {
        /// <summary>
        /// Background Image for the menu screen
        /// </summary>
        GameSprite background;

        /// <summary>
        /// Used for playing a video. Time video was started
        /// </summary>
        public DateTime? LevelStartTime;

        /// <summary>
        /// Used for playing a video. Level number that was passed just shown
        /// </summary>
        public int? LevelNumber;

        /// <summary>
        /// The background is optional. The parameterless constructor leaves it null, and Initialize
        /// then adds no background.
        /// </summary>
        public PlayGameScreen(Texture2D backgroundTexture)
        {
            // Background
            background = new GameSprite();
            background.Colour = Color.White;
            background.GraphicName = "GameScreenBackground";
            background.Position = new Rectangle(0, 0, SharedValues.WindowWidth, SharedValues.WindowHeight);
            background.Texture = backgroundTexture;
        }

        public PlayGameScreen()
        {

        }

        public override void Exit()
        {
            // Certain onscreen actions may also trigger this call - use your own updates and draws. with no rules for extra safety if going to app to the background etc
            if(GameScreenManager.PreviousScreen != null)
            {
                // PreviousScreen is set by ChangeScreen. When it is null, this was the first
                // screen and the game exits.
                GameScreenManager.ChangeScreen(GameScreenManager.PreviousScreen);
            }
            else
            {
                SharedValues.Game.Exit();
            }
        }
        
        public override void Initialize()
        {
            // Clear Screen Graphics
            SpriteBatchActions.ClearScreenGraphics();
            if (background != null)
            {
                SpriteBatchActions.AddScreenGraphics(background);
            }

            // Clear any touch boxes and remove all current rules
            GamePlayerTouchBoxes.ClearAllTouchBoxes();
            // This also drops rules registered by GoToScreenButton, so per-screen rules must be
            // added after Initialize.
            GameRuleManager.RemoveAllRules();
        }

        public override void LoadContent()
        {
            
        }
    }
}
