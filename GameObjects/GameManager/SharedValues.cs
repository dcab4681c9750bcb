/*
 * Holds global game state in static members: content and drawing objects, players, items, fonts
 * and screen-size data. The AndroidGameActivity field must be assigned before anything that reads
 * WindowWidth or WindowHeight, because the sizing helpers, ActualScreenSize and font selection all
 * derive from the activity's display metrics. Fonts are registered per screen size with
 * AddFontScreenSized and then resolved by DecideFontScreenSized into the single Fonts dictionary.
 * GetSizedValue scales coordinates designed for TargetScreenSize to the real display. The player
 * lookups filter the shared Players list by gamepad index or by AI assignment.
 */
using GameObjects.GameGraphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using GameObjects.GamePlayers;
using GameObjects.GameWorldItems;
using GameObjects.GameItems;
using GameObjects.GameDebugging;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input;

namespace GameObjects.GameManager
{
    public static class SharedValues
    {
        public static List<string> LETTERS = new List<string>(new string[]{"A","B","C","D","E",
            "F","G","H","I","J","K","L","M","N","O","P","Q","R","S","T","U","V","W","X","Y","Z"});
        /// <summary>
        /// RandomNumber excludes its upper bound, so passing LETTERS.Count (26) yields an index
        /// from 0 to 25 and every letter can be returned.
        /// </summary>
        public static string GetRandomLetter()
        {
            return LETTERS[RandomNumber(0, LETTERS.Count)];
        }

        private static ScreenSizeItem actualScreenSize;
        /// <summary>
        /// Looks for a registered size whose width and height both equal the display. An exact
        /// match is returned without being stored, so that search runs again on each read. If
        /// nothing matches, the display area is compared with the target area (360×592 = 213120).
        /// For example, 1080×1920 = 2073600 picks BiggerThanTarget. An equal area falls to
        /// SmallerThanTarget. That fallback is cached and then returned on every later read.
        /// </summary>
        public static ScreenSizeItem ActualScreenSize
        {
            get
            {
                if (actualScreenSize == null)
                {
                    foreach (ScreenSizeItem size in AvailableScreenSizes.Values)
                    {
                        if (WindowWidth == size.Width && WindowHeight == size.Height)
                        {
                            return size;
                        }
                    }
                    if (WindowWidth * WindowHeight > TargetScreenSize.Width * TargetScreenSize.Height)
                        actualScreenSize = BiggerThanTarget;
                    else actualScreenSize = SmallerThanTarget;
                }
                return actualScreenSize;
            }
        }
        /// <summary>
        /// The design resolution (360×592) from which GetSizedValue scales, and against which the
        /// fallback screen-size categories are measured.
        /// </summary>
        public static ScreenSizeItem TargetScreenSize
        {
            get
            {
                return SharedValues.AndroidSmall;
            }
        }
        private static GameObjects.GameGraphics.Camera2D _camera;
        public static GameObjects.GameGraphics.Camera2D Camera
        {
            get { return _camera; }
            set { _camera = value; }
        }

        private static Microsoft.Xna.Framework.Content.ContentManager _contentManager;
        private static Microsoft.Xna.Framework.Graphics.SpriteBatch _spriteBatch;
        private static List<GamePlayer> _players;
        private static List<GameItem> _items;
        public static Dictionary<string, string> SharedValueStrings = new Dictionary<string, string>();
        public static Dictionary<string, int> SharedValueInts = new Dictionary<string, int>();

        private static Game _game;
        /// <summary>
        /// Fonts ready for drawing, keyed by name. DecideFontScreenSized moves one variant per name
        /// into this dictionary from _screenSizedFonts.
        /// </summary>
        private static Dictionary<string, Microsoft.Xna.Framework.Graphics.SpriteFont> _fonts = new Dictionary<string, SpriteFont>();
        /// <summary>
        /// Pending per-screen-size font variants, keyed by font name and then by screen size. A
        /// name's entry is removed once DecideFontScreenSized resolves it.
        /// </summary>
        private static Dictionary<string, Dictionary<ScreenSizeItem, SpriteFont>> _screenSizedFonts = new Dictionary<string, Dictionary<ScreenSizeItem,SpriteFont>>();

        private static SpriteAtlasHandler _spriteAtlas;
        public static SpriteAtlasHandler SpriteAtlas
        {
            get { return _spriteAtlas; }
            set { _spriteAtlas = value; }
        }
        /// <summary>
        /// When the dictionary is empty, the getter loads the "GameFont" asset through
        /// ContentManager on first access, so ContentManager must already be set.
        /// </summary>
        public static Dictionary<string, Microsoft.Xna.Framework.Graphics.SpriteFont> Fonts
        {
            get 
            {
                if (_fonts == null || _fonts.Keys.Count == 0)
                {
                    Microsoft.Xna.Framework.Graphics.SpriteFont newFont = ContentManager.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("GameFont");
                    _fonts.Add("GameFont", newFont);
                }
                return _fonts; 
            }
            set { _fonts = value; }
        }
        /// <summary>
        /// Each call to the single-name overload removes that name from _screenSizedFonts, so this
        /// loop ends once every pending name has been resolved.
        /// </summary>
        public static void DecideFontScreenSized()
        {
            while (_screenSizedFonts.Count > 0)
                DecideFontScreenSized(_screenSizedFonts.Keys.ElementAt(0));
        }

        /// <summary>
        /// For one font name, keeps the best-matching screen-size variant and publishes it to
        /// _fonts, replacing any font already stored under that name. The name's pending entry is
        /// always removed at the end, so a name can only be decided once unless it is added again.
        /// </summary>
        public static void DecideFontScreenSized(string fontName)
        {
            if (_screenSizedFonts != null && _screenSizedFonts.Count > 0)
            {


                if (_screenSizedFonts.Keys.Contains(fontName))
                {
                    _fonts.Remove(fontName);


                    // A variant is an exact match when its size name equals the name of
                    // ActualScreenSize.
                    bool exactExists = false;
                    foreach (ScreenSizeItem item in _screenSizedFonts[fontName].Keys)
                    {
                        if (item.Name.CompareTo(ActualScreenSize.Name) == 0)
                        {
                            exactExists = true;
                            break;
                        }

                    }

                    if (exactExists)
                    {
                        // Removes every key other than ActualScreenSize. After each removal x is
                        // set to -1 so the loop restarts at index 0, because removing a key
                        // changes the positions that ElementAt returns.
                        for (int x = 0; x < _screenSizedFonts[fontName].Count; x++)
                        {
                            if (_screenSizedFonts[fontName].Keys.ElementAt(x) != ActualScreenSize)
                            {
                                _screenSizedFonts[fontName].Remove(_screenSizedFonts[fontName].Keys.ElementAt(x));
                                x = -1;
                            }
                        }

                    }
                    else
                    {
                        // Only when a BiggerThanTarget variant exists and the display exceeds
                        // 360×592 in either dimension are all other variants dropped. Like the
                        // exact case, this restarts the scan after each removal.
                        for (int x = 0; x < _screenSizedFonts[fontName].Count; x++)
                        {
                            if (_screenSizedFonts[fontName].Keys.ElementAt(x).Name.CompareTo(BiggerThanTarget.Name) == 0)
                            {
                                if (WindowHeight > TargetScreenSize.Height ||
                                    WindowWidth > TargetScreenSize.Width)
                                {
                                    for (int y = 0; y < _screenSizedFonts[fontName].Keys.Count; y++)
                                    {
                                        if (_screenSizedFonts[fontName].Keys.ElementAt(y).Name.CompareTo(BiggerThanTarget.Name) != 0)
                                        {
                                            _screenSizedFonts[fontName].Remove(_screenSizedFonts[fontName].Keys.ElementAt(y));
                                            y = -1;
                                        }
                                    }
                                }
                            }
                        }

                        // Repeats the pruning for SmallerThanTarget when the display is below the
                        // target in either dimension. If the display is wider but shorter, for
                        // example 400×500, the bigger pass has already run, and only the
                        // BiggerThanTarget variant remains.
                        for (int x = 0; x < _screenSizedFonts[fontName].Count; x++)
                        {
                            if (_screenSizedFonts[fontName].Keys.ElementAt(x).Name.CompareTo(SmallerThanTarget.Name) == 0)
                            {
                                if (WindowHeight < TargetScreenSize.Height ||
                                    WindowWidth < TargetScreenSize.Width)
                                {

                                    for (int y = 0; y < _screenSizedFonts[fontName].Keys.Count; y++)
                                    {
                                        if (_screenSizedFonts[fontName].Keys.ElementAt(y).Name.CompareTo(SmallerThanTarget.Name) != 0)
                                        {
                                            _screenSizedFonts[fontName].Remove(_screenSizedFonts[fontName].Keys.ElementAt(y));
                                            y = -1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Publishes whichever variant the dictionary enumerates first. After pruning, that
                // is the single survivor. If no rule pruned anything, it is simply the first
                // remaining entry.
                if (!_fonts.ContainsKey(fontName) && _screenSizedFonts.ContainsKey(fontName) && _screenSizedFonts[fontName].Count > 0)
                    _fonts.Add(fontName, _screenSizedFonts[fontName].First().Value);


                _screenSizedFonts.Remove(fontName);
            }

        }
        /// <summary>
        /// Uses the asset file name as the font's key as well.
        /// </summary>
        public static void AddFontScreenSized(ScreenSizeItem screenSize, string fontFileName)
        {
            AddFontScreenSized(screenSize, fontFileName, fontFileName);
        }
        /// <summary>
        /// Loads the font asset through ContentManager, so ContentManager must be set before this
        /// is called.
        /// </summary>
        public static void AddFontScreenSized(ScreenSizeItem screenSize, string fontName, string fontFileName)
        {
            Microsoft.Xna.Framework.Graphics.SpriteFont newFont = ContentManager.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>(fontFileName);
            AddFontScreenSized(screenSize, fontName, newFont);
        }
        /// <summary>
        /// Creates the inner dictionary for a new font name. Registering the same screen size twice
        /// for one name writes the message to the console and then throws ArgumentException.
        /// </summary>
        public static void AddFontScreenSized(ScreenSizeItem screenSize, string fontName, Microsoft.Xna.Framework.Graphics.SpriteFont newFont)
        {
            if (_screenSizedFonts == null)
            {
                _screenSizedFonts = new Dictionary<string, Dictionary<ScreenSizeItem, SpriteFont>>();
            }
            if (!_screenSizedFonts.Keys.Contains(fontName))
            {
                _screenSizedFonts.Add(fontName, new Dictionary<ScreenSizeItem, SpriteFont>());
            }
            if (_screenSizedFonts[fontName].Keys.Contains(screenSize))
            {
                string message = "FONT ALREADY EXISTS FOR SCREENSIZE GIVEN : " + screenSize.Name + " : " + fontName;
                Console.WriteLine(message);
                throw new ArgumentException(message);
            }
            _screenSizedFonts[fontName].Add(screenSize, newFont);
        }

        private static Microsoft.Xna.Framework.Graphics.SpriteFont font = null;
        /// <summary>
        /// On first read, takes the first value of Fonts, which may trigger the "GameFont" load.
        /// The chosen font is cached, so fonts decided later do not change it unless it is set
        /// explicitly.
        /// </summary>
        public static Microsoft.Xna.Framework.Graphics.SpriteFont Font
        {
            get 
            {
                if(font == null && Fonts.Count >0)
                    font = Fonts.Values.ElementAt(0);
                return font;
            }
            set { font = value; }
        }
        public static Microsoft.Xna.Framework.Content.ContentManager ContentManager
        {
            get { return _contentManager; }
            set { _contentManager = value; }
        }

        public static Microsoft.Xna.Framework.Graphics.SpriteBatch SpriteBatch
        {
            get { return _spriteBatch; }
            set { _spriteBatch = value; }
        }

        public static Microsoft.Xna.Framework.Game Game
        {
            get { return _game; }
            set { _game = value; }
        }



        private static Random rand = new Random();
     

        public static Point GetSizedValue(Point p) 
        {
            return GetSizedValue(p.X, p.Y);
        }
        public static Point GetSizedValue(int value) 
        {
            return GetSizedValue(value, value);
        }
        /// <summary>
        /// Scales a point from the target resolution to the display, with a shortcut when the two
        /// are the same size. For example, on 1080×1920, x=100 gives 100/360×1080 = 300 and y=10
        /// gives 10/592×1920 ≈ 32.4, truncated to 32. Any positive input that truncates to 0
        /// becomes 1, and -1 becomes -1, so small offsets survive. For example, on 270×480, x=1
        /// gives 0.75, which truncates to 0 and is raised to 1.
        /// </summary>
        public static Point GetSizedValue(int x, int y)
        {
            if (TargetScreenSize.Width == WindowWidth && TargetScreenSize.Height == WindowHeight) 
            {
                return new Point(x,y);
            }

            float tWidth = TargetScreenSize.Width;
            float tHeight = TargetScreenSize.Height;


            int resizedWidth = (int)((x / tWidth)* WindowWidth);
            int resizedHeight = (int)((y / tHeight) * WindowHeight);

            if (x > 0 && resizedWidth == 0)
                resizedWidth = 1;
            if (y > 0 && resizedHeight == 0)
                resizedHeight = 1;

            if (x == -1 && resizedWidth == 0)
                resizedWidth = -1;
            if (y == -1 && resizedHeight == 0)
                resizedHeight = -1;

            return new Point(resizedWidth, resizedHeight);


        }

        /// <summary>
        /// Works like the Point overload, except that z is scaled by the height ratio (tDepth is
        /// the target height). Also, only an input of exactly 1 or -1 is kept from truncating to 0;
        /// an input of 2 can still become 0.
        /// </summary>
        public static Vector3 GetSizedValue(int x, int y, int z)
        {
            if (TargetScreenSize.Width == WindowWidth && TargetScreenSize.Height == WindowHeight)
            {
                return new Vector3(x, y, z);
            }

            float tWidth = TargetScreenSize.Width;
            float tHeight = TargetScreenSize.Height;
            float tDepth = TargetScreenSize.Height;


            int resizedWidth = (int)((x / tWidth) * WindowWidth);
            int resizedHeight = (int)((y / tHeight) * WindowHeight);
            int resizedDepth = (int)((z / tDepth) * WindowHeight);

            if (x == 1 && resizedWidth == 0)
                resizedWidth = 1;
            if (y == 1 && resizedHeight == 0)
                resizedHeight = 1;
            if (z == 1 && resizedDepth == 0)
                resizedDepth = 1;

            if (x == -1 && resizedWidth == 0)
                resizedWidth = -1;
            if (y == -1 && resizedHeight == 0)
                resizedHeight = -1;
            if (z == -1 && resizedDepth == 0)
                resizedDepth = -1;


            return new Vector3(resizedWidth, resizedHeight, resizedDepth);


        }
        /// <summary>
        /// Throws when from is greater than to. Random.Next excludes the upper bound, so the result
        /// lies in [from, to - 1]. When from equals to, the result is from.
        /// </summary>
        public static int RandomNumber(int from, int to)
        {
            if (from > to)
                throw new InvalidOperationException("TO CANNOT BE GREATER THAN FROM");
            return rand.Next(from, to);
        }

        /// <summary>
        /// Maps PlayerIndex One to Four onto the pad numbers 1 to 4, and skips players without a
        /// gamepad. A break inside the switch only leaves the switch, so the loop goes on to
        /// collect every matching player. Any other pad number yields an empty list.
        /// </summary>
        public static List<GamePlayer> GetPlayersWithPadNumber(int padNumber)
        {
            List<GamePlayer> players = new List<GamePlayer>();
            foreach (GamePlayer player in Players)
            {
                if (player.GamePad != null)
                {
                    switch (player.GamePad.Index)
                    {
                        case Microsoft.Xna.Framework.PlayerIndex.One:
                            if (padNumber != 1)
                                break;
                            players.Add(player);
                            break;
                        case Microsoft.Xna.Framework.PlayerIndex.Two:
                            if (padNumber != 2)
                                break;
                            players.Add(player);
                            break;
                        case Microsoft.Xna.Framework.PlayerIndex.Three:
                            if (padNumber != 3)
                                break;
                            players.Add(player);
                            break;
                        case Microsoft.Xna.Framework.PlayerIndex.Four:
                            if (padNumber != 4)
                                break;
                            players.Add(player);
                            break;
                    }
                }
            }
            return players;
        }
        /// <summary>
        /// Uses the same index mapping as GetPlayersWithPadNumber but returns the first matching
        /// player in list order. Returns null when no player matches.
        /// </summary>
        public static GamePlayer GetPlayerWithPadNumber(int padNumber)
        {

            foreach (GamePlayer player in Players)
            {
                if (player.GamePad != null)
                {
                    switch (player.GamePad.Index)
                    {
                        case Microsoft.Xna.Framework.PlayerIndex.One:
                            if (padNumber != 1)
                                break;
                            return player;
                        case Microsoft.Xna.Framework.PlayerIndex.Two:
                            if (padNumber != 2)
                                break;
                            return player;
                        case Microsoft.Xna.Framework.PlayerIndex.Three:
                            if (padNumber != 3)
                                break;
                            return player;
                        case Microsoft.Xna.Framework.PlayerIndex.Four:
                            if (padNumber != 4)
                                break;
                            return player;
                    }
                }
            }
            return null;

        }
        /// <summary>
        /// Returns every player that has an AI controller assigned, whether or not it also has a
        /// gamepad.
        /// </summary>
        public static List<GamePlayer> GetGameAIPlayers()
        {
            List<GamePlayer> players = new List<GamePlayer>();
            foreach (GamePlayer player in Players)
            {
                if (player.GameAI != null)
                {
                    players.Add(player);
                }

            }
            return players;
        }
        /// <summary>
        /// Returns only the players that have neither an AI controller nor a gamepad.
        /// </summary>
        public static List<GamePlayer> GetUnAssignedGamePlayers()
        {
            List<GamePlayer> players = new List<GamePlayer>();
            foreach (GamePlayer player in Players)
            {
                if (player.GameAI == null && player.GamePad == null)
                {
                    players.Add(player);
                }

            }
            return players;
        }
        /// <summary>
        /// Created empty on first read, so callers never see null unless null is set explicitly.
        /// </summary>
        public static List<GamePlayer> Players
        {
            get
            {
                if (_players == null)
                {
                    _players = new List<GamePlayer>();

                }
                return _players;
            }
            set { _players = value; }
        }

        private static List<GameWorldItem> _gameWorldItems;
        public static List<GameWorldItem> GameWorldItems 
        {
            get
            {
                if (_gameWorldItems == null)
                {
                    _gameWorldItems = new List<GameWorldItem>();
                }
                return _gameWorldItems;
            }

            set
            {
                _gameWorldItems = value;
            }
        }
        public static List<GameItem> Items
        {
            get
            {
                if (_items == null)
                {
                    _items = new List<GameItem>();
                }
                return _items;
            }

            set
            {
                _items = value;
            }
        }
        public static DebugScreenOutput DebugOutPutText = new DebugScreenOutput();
        public static Dictionary<ScreenSizeItemName, ScreenSizeItem> AvailableScreenSizes = new Dictionary<ScreenSizeItemName, ScreenSizeItem>();

        public static ScreenSizeItem AndroidSmall = new ScreenSizeItem()
        {
            Name = ScreenSizeItemName.AndroidSmall,
            Height = 592,
            Width = 360
        };
        public static ScreenSizeItem AndroidSmallSamsung = new ScreenSizeItem()
        {
            Name = ScreenSizeItemName.AndroidSmallSamsung,
            Height = 640,
            Width = 360
        };
        public static ScreenSizeItem AndroidSmallerSamsung = new ScreenSizeItem()
        {
            Name = ScreenSizeItemName.AndroidSmallerSamsung,
            Height = 480,
            Width = 270
        };
        public static ScreenSizeItem XperiaZ3H = new ScreenSizeItem()
        {
            Name = ScreenSizeItemName.XperiaZ3H,
            Height = 1080,
            Width = 1920
        };
        public static ScreenSizeItem XperiaZ3V = new ScreenSizeItem()
        {
            Name = ScreenSizeItemName.XperiaZ3V,
            Height = 1920,
            Width = 1080
        };
        public static ScreenSizeItem WindowsPhoneScreenSizeV = new ScreenSizeItem()
        {
            Name = ScreenSizeItemName.WindowsPhoneV,
            Height = 800,
            Width = 480,
        };
        public static ScreenSizeItem WindowsPhoneScreenSizeH = new ScreenSizeItem()
        {
            Name = ScreenSizeItemName.WindowsPhoneH,
            Height = 480,
            Width = 800,
        };
        public static ScreenSizeItem XboxScreenSize = new ScreenSizeItem()
        {
            Name = ScreenSizeItemName.Xbox,
            Height = 600,
            Width = 800
        };
        public static ScreenSizeItem WindowsScreenSize800x600 = new ScreenSizeItem() 
        {
            Name = ScreenSizeItemName.WINDOWS_800x600,
            Height = 600,
            Width =  800,
        };
        public static ScreenSizeItem WindowsScreenSize1024x768 = new ScreenSizeItem()
        {
            Name = ScreenSizeItemName.WINDOWS_1024x768,
            Height = 768,
            Width = 1024,
        };
        public static ScreenSizeItem WindowsScreenSize1920x1080 = new ScreenSizeItem()
        {
            Name = ScreenSizeItemName.Windows_1920x1080,
            Height = 1080,
            Width = 1920
        };
        public static ScreenSizeItem XperiaZ1 = new ScreenSizeItem()
        {
            Name = ScreenSizeItemName.XperiaZ1,
            Height = 1920,
            Width = 1080
        };
        /// <summary>
        /// Fallback category with zero size. ActualScreenSize selects it by area when no registered
        /// size matches the display exactly, and font variants can be registered under it.
        /// </summary>
        public static ScreenSizeItem BiggerThanTarget = new ScreenSizeItem()
        {
            Name = ScreenSizeItemName.BiggerThanTarget,
            Height = 0,
            Width = 0
        };
        public static ScreenSizeItem SmallerThanTarget = new ScreenSizeItem()
        {
            Name = ScreenSizeItemName.SmallerThanTarget,
            Height = 0,
            Width = 0
        };
        /// <summary>
        /// The display's pixel width from the Android activity's metrics. Reading this throws if
        /// AndroidGameActivity has not been assigned.
        /// </summary>
        public static int WindowWidth
        {
            get
            {
                return SharedValues.AndroidGameActivity.Resources.DisplayMetrics.WidthPixels;
            }
        }
        
        public static int WindowHeight
        {
            get
            {
               return SharedValues.AndroidGameActivity.Resources.DisplayMetrics.HeightPixels;
            }
        }

        private static SpriteBatchDrawMode _spriteBatchDrawMode = SpriteBatchDrawMode.BLOCKY;
        public static SpriteBatchDrawMode spriteBatchDrawMode
        {
            get { return _spriteBatchDrawMode; }
            set { _spriteBatchDrawMode = value; }

        }
        /// <summary>
        /// Each read produces a new value: a random number from 0 to 999998 followed by "*".
        /// </summary>
        public static string SpriteSuffix
        {
            get
            {
                return RandomNumber(0, 999999).ToString() + "*";
            }
        }
        /// <summary>
        /// Ends the whole process immediately with exit code 0.
        /// </summary>
        public static void GameExit()
        {
            System.Environment.Exit(0);
        }
        /// <summary>
        /// True when the display is narrower than 360 pixels, the narrowest width among the preset
        /// sizes other than the 270-pixel preset.
        /// </summary>
        public static bool IsSmallestScreen
        {
            get
            {
                return WindowWidth < AndroidSmallSamsung.Width;
            }
        }
        
        public static Microsoft.Xna.Framework.AndroidGameActivity AndroidGameActivity;
    }
}
