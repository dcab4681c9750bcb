using GameObjects.GameGraphics;
using GameObjects.GameManager;
using GameObjects.GameRules;
using GameObjects.GamePlayers.GamePad;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace GameObjects.GameScreens
{
    /// <summary>
    /// Menu Screen - use main menu, high score etc etc etc
    /// </summary>
    public class MenuScreen : GameScreen
    {
        /// <summary>
        /// Background Image for the menu screen
        /// </summary>
        public GameSprite background;

        /// <summary>
        /// The next screen to set when the A Key or touchscreen is pressed for example.
        /// </summary>
        public GameScreen nextScreen;

        /// <summary>
        /// True by default, so constructors without the flag still add the start/A-input rule.
        /// </summary>
        bool addBasicRules = true;

        /// <summary>
        /// New screen with a background graphic 
        /// </summary>
        /// <param name="backgroundTexture">The background texture to use</param>
        public MenuScreen(Texture2D backgroundTexture)
        {
            // Background
            background = new GameSprite();
            background.Colour = Color.White;
            background.GraphicName = "MenuScreenBackground";
            // Sized from the SharedValues window size. The constructors that take basicRules use
            // GameGraphicDevice's screen size instead.
            background.Position = new Rectangle(0, 0, SharedValues.WindowWidth, SharedValues.WindowHeight);
            background.Texture = backgroundTexture;
        }


        /// <summary>
        /// A new screen with a background graphic and next screen
        /// </summary>
        /// <param name="backgroundTexture">Background graphic to use</param>
        /// <param name="nextScn">Next screen to load when the screen is clicked</param>
        public MenuScreen(Texture2D backgroundTexture, GameScreen nextScn)
        {
            // Background
            background = new GameSprite();
            background.Colour = Color.White;
            background.GraphicName = "MenuScreenBackground";
            background.Position = new Rectangle(0, 0, SharedValues.WindowWidth, SharedValues.WindowHeight);
            background.Texture = backgroundTexture;
            nextScreen = nextScn;
        }

        /// <summary>
        /// A new screen clear
        /// </summary>
        /// <param name="nextScn">Next screen to load when the screen is clicked</param>
        public MenuScreen(GameScreen nextScn)
        {
            // No background is created here; background stays null.
            nextScreen = nextScn;
        }

        /// <summary>
        /// Use this constructor when using /GamePlayers/GamePad/GamePlayerKeys.cs to allow moving cursor on screen between options
        /// </summary>
        /// <param name="backgroundTexture"></param>
        /// <param name="basicRules"></param>
        public MenuScreen(Texture2D backgroundTexture, bool basicRules)
        {
            // Background
            background = new GameSprite();
            background.Colour = Color.White;
            background.GraphicName = "MenuScreenBackground";
            background.Position = new Rectangle(0, 0, GameGraphicDevice.ScreenWidth, GameGraphicDevice.ScreenHeight);
            background.Texture = backgroundTexture;
            addBasicRules = basicRules;
        }

        /// <summary>
        /// Use this constructor when using /GamePlayers/GamePad/GamePlayerKeys.cs to allow moving cursor on screen between options
        /// </summary>
        /// <param name="backgroundTexture"></param>
        /// <param name="nextScn">Next screen to go to when the A button is pressed.. or the touchscreen</param>
        /// <param name="basicRules"></param>
        public MenuScreen(Texture2D backgroundTexture, GameScreen nextScn, bool basicRules)
        {
            // Background
            background = new GameSprite();
            background.Colour = Color.White;
            background.GraphicName = "MenuScreenBackground";
            background.Position = new Rectangle(0, 0, GameGraphicDevice.ScreenWidth, GameGraphicDevice.ScreenHeight);
            background.Texture = backgroundTexture;
            nextScreen = nextScn;
            addBasicRules = basicRules;
        }

        /// <summary>
        /// Use this constructor when using /GamePlayers/GamePad/GamePlayerKeys.cs to allow moving cursor on screen between options
        /// </summary>
        public MenuScreen(GameScreen nextScn, bool basicRules)
        {
            nextScreen = nextScn;
            addBasicRules = basicRules;
        }

        /// <summary>
        /// Leaves no background and no next screen, so Exit closes the game. Basic rules stay on.
        /// </summary>
        public MenuScreen()
        {

        }

        /// <summary>
        /// With no next screen, Exit closes the whole game instead of changing screen.
        /// </summary>
        public override void Exit()
        {
            // Certain onscreen actions may also trigger this call - use your own updates and draws. with no rules for extra safety if going to app to the background etc

            if (nextScreen != null)
            {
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
            // Re-added straight after the clear, so every Initialize starts with only the
            // background.
            SpriteBatchActions.AddScreenGraphics(background);

            // 2d camera position back to 0 in case the user changed it
            if (SpriteBatchActions.Camera2D.HasValue || SpriteBatchActionsBackup.Camera2D.HasValue)
            {
                // The main camera is also reset when only the backup camera has a value.
                SpriteBatchActions.Set2DCamera(0, 0);
            }

            if(SpriteBatchActionsBackup.Camera2D.HasValue)
            {
                SpriteBatchActionsBackup.Set2DCamera(0, 0);
            }

            // Clear any touch boxes
            GamePlayerTouchBoxes.ClearAllTouchBoxes();

            // Remove all current rules and re-Add menu screen specific rules
            GameRuleManager.RemoveAllRules();
            // A static flag another screen may have left set, so it is reset here.
            // OptionsScreen.Initialize does not reset it.
            GameRuleManager.OnlyActionAfterUpdateRules = false;
            if(addBasicRules)
            {
                // Rules must be added after RemoveAllRules, or they would be removed with the
                // rest.
                GameRuleManager.AddBeforeUpdateRule(new Rule_MenuScreenStartOrAInput(nextScreen));
            }

            // Added even when basicRules is false, so the back button always works on this screen.
            GameRuleManager.AddBeforeUpdateRule(new Rule_ExitWithBackButton());

            // Remove Actionbar
            if (SharedValues.AndroidGameActivity.ActionBar != null)
            {
                SharedValues.AndroidGameActivity.ActionBar.Hide();
            }
        }

        public override void LoadContent()
        {
            // Adds the background without clearing the screen graphics first.
            SpriteBatchActions.AddScreenGraphics(background);
        }
    }
}
