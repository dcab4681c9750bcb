using System;
using System.Collections.Generic;
using System.Linq;

using GameObjects.GameGraphics;
using GameObjects.GamePlayers.GamePad;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using GameObjects;

namespace GameObjects.GamePlayers.Keyboard
{
    /// <summary>
    /// GameKeyboard - Creates single touchable GameSprites of the letters of the alpabet, 
    /// these are then set at locations in rows and columns to act as a keyboard
    /// </summary>
    public static class GameKeyboard
    {
        /// <summary>
        /// Letters that will appear on the screen on the alphabet input
        /// </summary>
        public static Dictionary<GameSprite, string> KeySprites = new Dictionary<GameSprite,string>();

        /// <summary>
        /// Letters that will appear on the keyboard
        /// </summary>
        public static List<List<GameSprite>> KeyColumnAndRow = new List<List<GameSprite>>();

        /// <summary>
        /// SpriteSheet that holds all letters
        /// </summary>
        public static SpriteAtlasHandler LetterKeySpriteAtlas = null;

        /// <summary>
        /// SpriteSheet that holds all numbers
        /// </summary>
        public static SpriteAtlasHandler NumberKeySpriteAtlas = null;

        /// <summary>
        /// Letters that will appear on the screen on the alphabet input
        /// </summary>
        public static List<string> InputLetters = new List<string>() { 
            "A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P","Q","R","S","T","U","V","W","X","Y","Z","SPACE","DELETE"
        };

        /// <summary>
        /// Letters that will appear on the screen on the letter input, in order rdered for qwerty or alphabetical
        /// </summary>
        public static List<string> LettersOrder = null;

        /// <summary>
        /// Letters that will force the key board to start a new line
        /// </summary>
        private static List<string> LineBreakLetters = new List<string>();

        /// <summary>
        /// Letters that will appear on the screen on the numeric input
        /// </summary>
        public static List<string> InputNumbers = new List<string>() { 
            "0","1","2","3","4","5","6","7","8","9"
        };

        /// <summary>
        /// Locations where keys will be draw
        /// </summary>
        private static List<Vector2> InputLocations = new List<Vector2> (){};

        /// <summary>
        /// Default number of letters per row when drawing in qwerty
        /// </summary>
        public static int NumberLettersWidth = 8;

        /// <summary>
        /// Default width of each letter
        /// </summary>
        public static int LetterWidth = 100;

        /// <summary>
        /// Default Height of each letter
        /// </summary>
        public static int LetterHeight = 100;

        /// <summary>
        /// Default Border of each letter
        /// </summary>
        public static int LetterBorder = 20;

        /// <summary>
        /// Public Getter for the height
        /// </summary>
        public static int Height
        {
            // Empty KeySprites gives Bottom 0 minus Top 99999, a height of -99999.
            get
            {
                return Bottom - Top;                
            }
        }

        /// <summary>
        /// Calculate Top of key board
        /// </summary>
        public static int Top
        {
            get
            {
                int top = 99999;
                foreach (GameSprite item in KeySprites.Keys)
                {
                    if (item.Position.Top < top)
                    {
                        top = item.Position.Top;
                    }
                }
                return top;
            }
        }

        /// <summary>
        /// Calculate Bottom of key board
        /// </summary>
        public static int Bottom
        {
            get
            {
                int bottom = 0;
                foreach (GameSprite item in KeySprites.Keys)
                {
                    if (item.Position.Bottom > bottom)
                    {
                        bottom = item.Position.Bottom;
                    }
                }
                return bottom;
            }
        }

        /// <summary>
        /// public method to set default variables for qwerty keyboard
        /// </summary>
        public static void SetQwertyKeys(bool includeSpace, bool includeDelete)
        {
            LettersOrder = new List<string>()
            { 
                "Q","W","E","R","T","Y","U","I","O","P",
                "A","S","D","F","G","H","J","K","L",
                "Z","X","C","V","B","N","M"
            };

            // 0 turns off width-based wrapping. Rows then break only before "A" and "Z", giving
            // 10, 9 and 7 letters, with SPACE/DELETE added to the last row.
            NumberLettersWidth = 0;
            LineBreakLetters = new List<string>() { "A", "Z" };
            
            if (includeSpace)
            {
                LettersOrder.Add("SPACE");
            }

            if (includeDelete)
            {
                LettersOrder.Add("DELETE");
            }
        }

    	/// <summary>
    	/// Overload for static method to add keyboard.
    	/// use LettersOrder to control the spacing of the keys
        /// if qwertyKeys = true then Qwerty keyboard is set
    	/// </summary>
        public static void AddLettersKeyBoardAsGameSprites(bool qwertyKeys, bool includeSpace, bool includeDelete)
        {
            
            // InputLetters is static, so these removals last for the whole run, and a later call
            // with true does not restore them.
            if (!includeSpace)
            {
                InputLetters.Remove("SPACE");
            }

            if (!includeDelete)
            {
                InputLetters.Remove("DELETE");
            }
            
            if (qwertyKeys)
            {
                SetQwertyKeys(includeSpace,includeDelete);
            }

            AddLettersKeyBoardAsGameSprites();
        }


    	/// <summary>
		/// static method to add letter input as GamSprite so that it can be used to type in letters
		/// use LettersOrder to control the spacing of the keys
    	/// </summary>
        public static void AddLettersKeyBoardAsGameSprites()
        {
            // Only the first call creates sprites. Later calls just remove and re-add the existing
            // ones, so later changes to InputLetters are ignored.
            if(!Setup)
            {
                Setup = true;
                if(LetterKeySpriteAtlas == null)
                {
                    // The atlas frame index is the letter's position in InputLetters at this
                    // point. With SPACE removed, DELETE takes frame 26.
                    LetterKeySpriteAtlas = new SpriteAtlasHandler(TextureStore.GetTexture("InputText"), 4, 9);
                }
 
                int count = 0;
                foreach (string letter in InputLetters)
                {
                    //add a '*' at end of name to indicate that this key item is a letter
                    GameSprite Sprite = new GameSprite("InputText_" + letter + "*",
                                                       LetterKeySpriteAtlas.Texture,
                                                       LetterKeySpriteAtlas.destinationRectangle(count), 0, 0);
                    Sprite.BoundingBox = true;
                    // Placeholder size at the origin. SetKeyboardLocation later resizes keys to
                    // KeyWidth by KeyHeight.
                    Sprite.Position = new Rectangle(0, 0, LetterWidth, LetterHeight);

                    GameSprite spr = Sprite;
                    GamePlayerTouchBoxes.AddToTouchBoxWithId(spr, new List<string>() { letter });

                    KeySprites.Add(Sprite, letter);
                    SpriteBatchActions.AddScreenGraphics(Sprite);
                    count++;
                }
            }
            else
            {
                RemoveKeyBoard();
                AddKeyBoard();
            }
        }

        /// <summary>
        /// Adds keyboard to screen using KeySprites list.
        /// </summary>
        public static void AddKeyBoard()
        {
            // Before setup, this builds the keyboard instead, and that adds it to the screen.
            if(!Setup)
            {
                AddLettersKeyBoardAsGameSprites();
                return;
            }

            foreach (GameSprite Sprite in KeySprites.Keys)
            {
                SpriteBatchActions.AddScreenGraphics(Sprite);
                GameSprite spr = Sprite;
                GamePlayerTouchBoxes.AddToTouchBoxWithId(spr, new List<string>() { KeySprites[Sprite] });
            }
        }


        /// <summary>
        /// Removes keyboard to screen using KeySprites list.
        /// </summary>
        public static void RemoveKeyBoard()
        {
            foreach (GameSprite Sprite in KeySprites.Keys)
            {
                SpriteBatchActions.RemoveScreenGraphics(Sprite.GraphicName);
                GamePlayerTouchBoxes.RemoveTouchBoxWithId(Sprite);
            }
        }

        /// <summary>
        /// Returns Letter sprite based on 'A' etc
        /// </summary>
        public static GameSprite GetKeySprite(string letter)
        {
            // Linear search that returns the first sprite whose letter matches, or null. ElementAt
            // rescans the keys on each step.
            for (int counter = 0; counter < KeySprites.Count; counter++)
                if (letter.CompareTo(KeySprites[KeySprites.Keys.ElementAt(counter)]) == 0)
                {
                    return KeySprites.Keys.ElementAt(counter);
                }
            return null;
        }

        /// <summary>
        /// public method to set key board, passes the location of the first sprite in LettersOrder.
        /// the rest are setup in order
        /// </summary>
        /// <param name="firstItemLocation"></param>
        public static void SetKeyboardLocation(Vector2 firstItemLocation)
        {
            if (!Setup) 
            {
                AddLettersKeyBoardAsGameSprites();
            }

            // The first key goes at the given point, and each next key moves right by KeyWidth +
            // LetterBorder. A new row moves down by KeyHeight + 2 * LetterBorder. With the
            // defaults that is 40 across and 80 down.
            PositionX = (int)firstItemLocation.X;
            int i = 1;
            int X = PositionX;
            PositionY = (int)firstItemLocation.Y;        

            if (LettersOrder == null)
            {
                // This shares the InputLetters list itself rather than a copy.
                LettersOrder = InputLetters;
            }

            GameSprite Sprite;
            // LettersOrder must be non-empty, and every entry needs a sprite, or positioning
            // throws on null.
            Sprite = GetKeySprite(LettersOrder[0] );
            Sprite.Position = new Rectangle(PositionX, PositionY, KeyWidth, KeyHeight);
            X += KeyWidth + LetterBorder;
            // Rows are rebuilt on each call, and each inner list is one on-screen row.
            KeyColumnAndRow.Clear();
            KeyColumnAndRow.Add(new List<GameSprite>());
            KeyColumnAndRow[0].Add(Sprite);
            int keyRowCount = 0;
            for (int typeCounter = 1; typeCounter < LettersOrder.Count; typeCounter++)
            {
                // i counts keys in the current row and starts at 1 because the first key was
                // placed above. With width 8, alphabetical rows are A-H, I-P, Q-X, then Y, Z,
                // SPACE, DELETE.
                if ((i == NumberLettersWidth && NumberLettersWidth != 0) || LineBreakLetters.Contains(LettersOrder[typeCounter]))
                {
                    i = 0;
                    PositionY = PositionY + KeyHeight + LetterBorder*2;
                    X = PositionX;
                    KeyColumnAndRow.Add(new List<GameSprite>());
                    keyRowCount++;
                }        

                Sprite = GetKeySprite(LettersOrder[typeCounter]);

                Sprite.Position = new Rectangle(X, PositionY, KeyWidth, KeyHeight);
                X += KeyWidth + LetterBorder;
                i++;
                KeyColumnAndRow[keyRowCount].Add(Sprite);
            }
        }

        /// <summary>
        /// Positions
        /// </summary>
        private static int PositionX = 0;
        private static int PositionY = 0;

        /// <summary>
        /// Key Height
        /// </summary>
        public static int KeyHeight = 40;

        /// <summary>
        /// Key Width
        /// </summary>
        public static int KeyWidth = 20;


        private static bool Setup = false;
    }
}
