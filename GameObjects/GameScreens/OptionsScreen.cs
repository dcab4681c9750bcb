using System.Collections.Generic;
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using GameObjects.GameRules;
using GameObjects.GamePlayers.GamePad;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using System.Linq;

namespace GameObjects.GameScreens
{
    /// <summary>
    /// Options Screen - use for options for the game. Can have different options classes in it such as
    /// - Number speed and sound option controls
    /// - music etc volume up down controls
    /// - brightness controls
    /// - gravity/weather controls
    /// - screen size
    /// - etc etc
    /// </summary>
    public class OptionsScreen : GameScreen
    {
        /// <summary>
        /// Background Image for the menu screen
        /// </summary>
        public GameSprite background;

        /// <summary>
        /// Set only by the constructors.
        /// </summary>
        private GameScreen nextScreen;

        /// <summary>
        /// A string to hold the name of the background graphic 
        /// </summary>
        public string BackgroundTextureName = "MenuScreenBackground";

        /// <summary>
        /// A list of game options to display on the screen
        /// </summary>
        public Dictionary<string, AGameOption> GameOptions = new Dictionary<string, AGameOption>();

        /// <summary>
        /// Starting X position for the first option
        /// </summary>
        public int FirstOption_X = 100;

        /// <summary>
        /// Starting Y position for the first option
        /// </summary>
        public int FirstOption_Y = 100;
        
        /// <summary>
        /// Gap in-between each option
        /// </summary>
        public int GapBetweenOptions = 5;

        /// <summary>
        /// New screen with a background graphic and next screen
        /// </summary>
        /// <param name="backgroundTexture">Background graphic to use</param>
        /// <param name="nextScn">Next screen to go to. Useful to use a menu screen as the next screen</param>
        public OptionsScreen(Texture2D backgroundTexture, GameScreen nextScn)
        {
            // Background
            background = new GameSprite();
            background.Colour = Color.White;
            // Field initialisers run before the constructor body, so the name is taken from
            // BackgroundTextureName here. Changing that field later does not rename the sprite.
            background.GraphicName = BackgroundTextureName;
            background.Position = new Rectangle(0, 0, SharedValues.WindowWidth, SharedValues.WindowHeight);
            background.Texture = backgroundTexture;
            nextScreen = nextScn;
        }

        /// <summary>
        /// New screen
        /// </summary>
        /// <param name="nextScn">Next screen to go to. Useful to use a menu screen as the next screen</param>
        public OptionsScreen(GameScreen nextScn)
        {
            // No background is created here; background stays null.
            nextScreen = nextScn;
        }

        /// <summary>
        /// Change screen to the next screen
        /// </summary>
        public override void Exit()
        {
            // Certain onscreen actions may also trigger this call - use your own updates and draws. with no rules for extra safety if going to app to the background etc
            if (nextScreen != null)
            {
                // With no next screen Exit does nothing here, unlike MenuScreen, which closes the
                // game.
                GameScreenManager.ChangeScreen(nextScreen);
            }
        }

        public override void DrawScreen()
        {
            SpriteBatchActions.DrawSpriteBatch();
        }

        public override void Initialize()
        {
            // Clear Screen Graphics
            SpriteBatchActions.ClearScreenGraphics();
            SpriteBatchActions.AddScreenGraphics(background);

            // 2d camera position back to 0 in case the user changed it
            if (SpriteBatchActions.Camera2D.HasValue || SpriteBatchActionsBackup.Camera2D.HasValue)
            {
                SpriteBatchActions.Set2DCamera(0, 0);
            }

            if (SpriteBatchActionsBackup.Camera2D.HasValue)
            {
                SpriteBatchActionsBackup.Set2DCamera(0, 0);
            }

            // Clear any touch boxes
            GamePlayerTouchBoxes.ClearAllTouchBoxes();

            // Remove all current rules and re-Add menu screen specific rules
            GameRuleManager.RemoveAllRules();
            // Always added, as this screen has no basicRules flag. OnlyActionAfterUpdateRules is
            // not reset here.
            GameRuleManager.AddBeforeUpdateRule(new Rule_MenuScreenStartOrAInput(nextScreen));
            GameRuleManager.AddBeforeUpdateRule(new Rule_ExitWithBackButton());

            // Options are drawn after the screen graphics are cleared, so their sprites survive
            // into the new screen.
            foreach (AGameOption option in GameOptions.Values)
            {
                option.DrawOption();
            }
        }

        /// <summary>
        /// Adds an options option to the options screen
        /// </summary>
        /// <param name="opt"></param>
        public void AddGameOption(AGameOption opt)
        {
            if(GameOptions == null)
            {
                GameOptions = new Dictionary<string, AGameOption>();
            }
            // An option's position is fixed when it is added. The first goes at (FirstOption_X,
            // FirstOption_Y) and each later one goes GapBetweenOptions below the lowest bottom so
            // far. Example: a first option at Y 100 with height 500 ends at 600, so the next
            // starts at 605.
            if (GameOptions.Count == 0)
            {
                opt.SetPosition(new Point(FirstOption_X, FirstOption_Y));
            }
            else
            {
                var newPosY = GameOptions.Values.Max(option => option.Position.Bottom) + GapBetweenOptions;
                opt.SetPosition(new Point(FirstOption_X, newPosY));
            }
            // A repeated OptionName throws here, after SetPosition has already moved opt.
            GameOptions.Add(opt.OptionName, opt);
        }

        /// <summary>
        /// Removes an options option from the options screen
        /// </summary>
        /// <param name="name"></param>
        public void RemoveGameOption(string name)
        {
            // Other options keep their positions, so a gap is left where the removed one was. A
            // name that isn't present is ignored.
            GameOptions.Remove(name);
        }

        public override void LoadContent()
        {
            SpriteBatchActions.AddScreenGraphics(background);
        }
    }
}
