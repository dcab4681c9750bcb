/*
 * MonoGame entry point for the colour quiz. The constructor sets up a portrait graphics device.
 * LoadContent fills the shared state with fonts, one player and the sprite batch, then chains the
 * loading screen to the title screen and the title screen to the quiz screen, and starts the
 * loading screen. Draw hands each frame to the screen manager.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using GameObjects;
using GameObjects.GameGraphics;
using GameObjects.GameLoaders;
using GameObjects.GameScreens;
using GameObjects.GameManager;
using GameObjects.GamePlayers;
using GameObjects.GamePlayers.GamePad;
using GameObjects.GameRules;

using QuizGameFramework.GameScreens;
using QuizGameFramework.GameManagers;
using QuizGameFramework.GameScreens.QuizGameFrameworkTitleScreens;

namespace TheColourQuiz
{
    public class Game1 : Game
    {
        /// <summary>
        /// These are keys into the shared font dictionary; LoadContent chooses the content asset
        /// each key loads.
        /// </summary>
        public static string LARGE_FONT = "LARGE_FONT";
        public static string SMALL_FONT = "SMALL_FONT";
        public static String MIRAMONTE_FONT = "MiramonteFont";
        public static String TITLE_FONT = "ComicSansFont";

        List<GamePlayer> players;        

        LoadingScreen loadScreen;
        MenuScreen titleScreen;
        QuizGameScreen gameScreen;

        public Game1()
        {
            // MonoGame needs the graphics device manager to be created in the game's constructor.
            GameGraphicDevice.GraphicsDeviceManager = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            
            GameGraphicDevice.GraphicsDeviceManager.SupportedOrientations = DisplayOrientation.Portrait;

            GameGraphicDevice.GraphicsDeviceManager.ApplyChanges();
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void LoadContent()
        {
            SharedValues.ContentManager = Content;
            SharedValues.SpriteBatch = new SpriteBatch(GraphicsDevice);

            // The dictionary is rebuilt only when "GameFont" is absent. Each check below adds a
            // font only if its key is missing, so running LoadContent again adds no duplicate
            // keys.
            if (SharedValues.Fonts == null || !SharedValues.Fonts.ContainsKey("GameFont"))
            {
                SharedValues.Fonts = new Dictionary<string, SpriteFont>();
                SharedValues.Fonts.Add("GameFont", SharedValues.ContentManager.Load<SpriteFont>("GameFont"));
            }
             
            if (!SharedValues.Fonts.ContainsKey(LARGE_FONT))
                SharedValues.Fonts.Add(LARGE_FONT, SharedValues.ContentManager.Load<SpriteFont>("GameFont_Large"));
            if (!SharedValues.Fonts.ContainsKey(SMALL_FONT))
                SharedValues.Fonts.Add(SMALL_FONT, SharedValues.ContentManager.Load<SpriteFont>("ComicSansSmallFont"));
            if (!SharedValues.Fonts.ContainsKey(MIRAMONTE_FONT))
                SharedValues.Fonts.Add(MIRAMONTE_FONT, SharedValues.ContentManager.Load<SpriteFont>("MiramonteFont"));
            if (!SharedValues.Fonts.ContainsKey(TITLE_FONT))
                SharedValues.Fonts.Add(TITLE_FONT, SharedValues.ContentManager.Load<SpriteFont>("ComicSansFont"));

            players = new List<GamePlayer>();
            players.Add(new GamePlayer());
            players[0].GamePad = new GamePlayerPad();

            players[0].GamePad.MaxKeyPressLock = 1;

            // QuizGameScreen reads this single player from shared state as Players[0].
            SharedValues.Players = new List<GamePlayer>();
            SharedValues.Players.Add(players[0]);

            // The level-complete overlay text uses this font.
            SharedValues.Font = SharedValues.Fonts[MIRAMONTE_FONT];
            SharedValues.Game = this;

            gameScreen = new QuizGameScreen();

            // The quiz screen is built first because the title screen takes it as the screen to
            // follow.
            titleScreen = new QuizTitleScreen(TextureStore.GetTexture("ColoursTitle"), gameScreen);
            loadScreen = new LoadingScreen(TextureStore.GetTexture("aldaRo4"), titleScreen);

            // Rule_LevelIsComplete changes to this screen when a round ends, so a finished game
            // goes back to the title screen.
            GameScreenManager.SetReturnToScreen(titleScreen);
            GameScreenManager.CurrentScreen = loadScreen;
            // The first screen is initialized here by hand; after that, the manager drives screens
            // from Draw.
            GameScreenManager.CurrentScreen.Initialize();
            LoadConsole();
        }

        protected override void Draw(GameTime gameTime)
        {
            // Update is not overridden, so all of the screen manager's per-frame work runs from
            // Draw.
            GameScreenManager.Update();
        }

        protected void LoadConsole()
        {
        }
    }
}
