using GameObjects.GamePlayers;
using GameObjects.GamePlayers.GamePad;
using GameObjects.GameRules;
using Microsoft.Xna.Framework.Graphics;
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using Microsoft.Xna.Framework;

namespace GameObjects.GameScreens
{
    /// <summary>
    /// Loading Screen thats shows for 10 frames - Default loading screen of an XNA Game.
    /// </summary>
    public class LoadingScreen : GameScreen
    {
        private GameSprite background;

        private GameScreen nextScreen;

        /// <summary>
        /// The background is added to the main batch here, so it shows before this screen becomes
        /// current.
        /// </summary>
        public LoadingScreen(Texture2D backgroundTexture, GameScreen nextScn)
        {
            background = new GameSprite();
            background.Colour = Color.White;
            background.GraphicName = "LoadingScreenBackground";
            background.Position = new Rectangle(0, 0, SharedValues.WindowWidth, SharedValues.WindowHeight);
            background.Texture = backgroundTexture;
            nextScreen = nextScn;
            SpriteBatchActions.AddScreenGraphics(background);
        }

        public override void Exit()
        {
            // Certain onscreen actions may also trigger this call - use your own updates and draws. with no rules for extra safety if going to app to the background etc
            
            if (nextScreen != null)
            {
                // A null next screen ends the game instead of switching.
                GameScreenManager.ChangeScreen(nextScreen);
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
            SpriteBatchActions.AddScreenGraphics(background);

            // 2d camera position back to 0 in case the user changed it
            if (SpriteBatchActions.Camera2D.HasValue || SpriteBatchActionsBackup.Camera2D.HasValue)
            {
                // The main batch camera is reset when either batch has a camera set.
                SpriteBatchActions.Set2DCamera(0, 0);
            }

            if (SpriteBatchActionsBackup.Camera2D.HasValue)
            {
                SpriteBatchActionsBackup.Set2DCamera(0, 0);
            }

            // Clear any touch boxes
            GamePlayerTouchBoxes.ClearAllTouchBoxes();

            // Remove all current rules and re-Add loading screen specific rules
            GameRuleManager.RemoveAllRules();
            // Added after all rules are cleared, so this time-out rule is the only rule while
            // loading.
            GameRuleManager.AddBeforeUpdateRule(new Rule_LoadingScreenTimeOut(nextScreen, 10));
        }

        public override void LoadContent()
        {
            // LoadContent runs before Initialize, and Initialize clears the graphics and adds the
            // background again, so only one copy remains.
            SpriteBatchActions.AddScreenGraphics(background);
        }
    }
}
