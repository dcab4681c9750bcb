using System;
using System.Collections.Generic;
using System.Linq;

using GameObjects.GamePlayers.GamePad;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;


namespace GameObjects.GamePlayers.Keyboard
{
    /// <summary>
    /// GameKeyboardKeys - Dictionray of game keys that can be used on a keyboard
    /// </summary>
    public class GameKeyboardKeys
    {

        #region Dictionaries for Keys.

        /// <summary>
        /// Dictionary of Keys, held static here only so that the SetKey method can be created.
        /// </summary>
        private static Dictionary<GamePadButton, Keys> _playerKeys = new Dictionary<GamePadButton, Keys>();
        /// <summary>
        /// This is backed by a static field, so every GameKeyboardKeys instance reads and writes
        /// the same mapping. SetKey through one instance changes the bindings for all of them.
        /// </summary>
        public static Dictionary<GamePadButton, Keys> PlayerKeys
        {
            get { return GameKeyboardKeys._playerKeys; }
            set { GameKeyboardKeys._playerKeys = value; }
        }

        /// <summary>
        /// Dictionary of Keys, and how they are displayed
        /// </summary>
        public static Dictionary<GamePadButton, string> GamePadButtonInputLetter = new Dictionary<GamePadButton, string>()
		{{GamePadButton.A,"A"},{GamePadButton.B,"B"}, {GamePadButton._c,"C"}, {GamePadButton._d,"D"},
         {GamePadButton._e,"E"}, {GamePadButton._f,"F"}, {GamePadButton._g,"G"}, {GamePadButton._h,"H"},
         {GamePadButton._i,"I"}, {GamePadButton._j,"J"}, {GamePadButton._k,"K"}, {GamePadButton._l,"L"},
         {GamePadButton._m,"M"}, {GamePadButton._n,"N"}, {GamePadButton._o,"O"}, {GamePadButton._p,"P"},
         {GamePadButton._q,"Q"}, {GamePadButton._r,"R"}, {GamePadButton._s,"S"}, {GamePadButton._t,"T"},
         {GamePadButton._u,"U"}, {GamePadButton._v,"V"}, {GamePadButton._w,"W"}, {GamePadButton.X,"X"},
         {GamePadButton.Y,"Y"}, {GamePadButton._z,"Z"}, {GamePadButton.SPACE,"SPACE"}, {GamePadButton.DELETE,"DELETE"}, {GamePadButton.BACKSPACE,"DELETE"} 
		};
        #endregion

        /// <summary>
        /// Creates dictionaries for keys
        /// </summary>
        public GameKeyboardKeys()
        {
            // Defaults go only into an empty dictionary, so building another instance keeps any
            // bindings already set.
            InitKeys();
        }
        /// <summary>
        /// Public method to set a key to a specific button.
        /// </summary>
        /// <remarks>
        /// This is used to set the controls for the gameplayer, 
        /// </remarks>
        /// <param name="button">Game pad button i.e DPAD-UP</param>
        /// <param name="key">Keyboard key i.e 'A'</param>
        public void SetKey(GamePadButton button, Keys key)
        {
            // This adds a new binding or overwrites the existing one. A button holds one key, but
            // nothing stops one key from being bound to several buttons.
            if (!_playerKeys.Keys.Contains(button))
            {
                _playerKeys.Add(button, key);
            }
            else
            {
                _playerKeys[button] = key;
            }
        }

        /// <summary>
        /// Set all game keys.  Check if the keys are already set..
        /// </summary>
        public void InitKeys()
        {
            // Defaults are all or nothing. If any binding already exists, for example after one
            // SetKey call before the first instance is built, no defaults are added and every
            // other button stays unbound.
            if (PlayerKeys == null || PlayerKeys.Count == 0)
            {

                // Dictionary.Add throws ArgumentException on a repeated button, so each button may
                // appear only once in this list.
                PlayerKeys.Add(GamePadButton.DPAD_UP, Keys.Up);//this is the up arrow '↑'
                PlayerKeys.Add(GamePadButton.DPAD_DOWN, Keys.Down);//this is the down arrow '↓'
                PlayerKeys.Add(GamePadButton.DPAD_LEFT, Keys.Left);//this is the left arrow '←'
                PlayerKeys.Add(GamePadButton.DPAD_RIGHT, Keys.Right);//this is the right arrow '→'
                PlayerKeys.Add(GamePadButton.A, Keys.A);
                PlayerKeys.Add(GamePadButton.B, Keys.B);
                PlayerKeys.Add(GamePadButton.X, Keys.X);
                PlayerKeys.Add(GamePadButton.Y, Keys.Y);
                // O, P, W and Q are bound to the shoulder buttons and triggers here and again to
                // the letter buttons _o, _p, _w and _q below. A, B, X and Y are likewise bound to
                // both pad and letter buttons.
                PlayerKeys.Add(GamePadButton.RIGHT_BUTTON, Keys.O);
                PlayerKeys.Add(GamePadButton.RIGHT_TRIGGER, Keys.P);
                PlayerKeys.Add(GamePadButton.LEFT_BUTTON, Keys.W);
                PlayerKeys.Add(GamePadButton.LEFT_TRIGGER, Keys.Q);
                PlayerKeys.Add(GamePadButton.START, Keys.Enter);
                PlayerKeys.Add(GamePadButton.BACK, Keys.Escape);

                //letters
                PlayerKeys.Add(GamePadButton._a, Keys.A);
				PlayerKeys.Add(GamePadButton._b, Keys.B);
				PlayerKeys.Add(GamePadButton._c, Keys.C);
				PlayerKeys.Add(GamePadButton._d, Keys.D);
				PlayerKeys.Add(GamePadButton._e, Keys.E);
				PlayerKeys.Add(GamePadButton._f, Keys.F);
				PlayerKeys.Add(GamePadButton._g, Keys.G);
				PlayerKeys.Add(GamePadButton._h, Keys.H);
				PlayerKeys.Add(GamePadButton._i, Keys.I);
				PlayerKeys.Add(GamePadButton._j, Keys.J);
				PlayerKeys.Add(GamePadButton._k, Keys.K);
				PlayerKeys.Add(GamePadButton._l, Keys.L);
				PlayerKeys.Add(GamePadButton._m, Keys.M);
				PlayerKeys.Add(GamePadButton._n, Keys.N);
				PlayerKeys.Add(GamePadButton._o, Keys.O);
				PlayerKeys.Add(GamePadButton._p, Keys.P);
				PlayerKeys.Add(GamePadButton._q, Keys.Q);
				PlayerKeys.Add(GamePadButton._r, Keys.R);
				PlayerKeys.Add(GamePadButton._s, Keys.S);
				PlayerKeys.Add(GamePadButton._t, Keys.T);
				PlayerKeys.Add(GamePadButton._u, Keys.U);
				PlayerKeys.Add(GamePadButton._v, Keys.V);
				PlayerKeys.Add(GamePadButton._w, Keys.W);
				PlayerKeys.Add(GamePadButton._x, Keys.X);
				PlayerKeys.Add(GamePadButton._y, Keys.Y);
				PlayerKeys.Add(GamePadButton._z, Keys.Z);

				//numbers
				PlayerKeys.Add(GamePadButton._0, Keys.D0);
				PlayerKeys.Add(GamePadButton._1, Keys.D1);
				PlayerKeys.Add(GamePadButton._2, Keys.D2);
				PlayerKeys.Add(GamePadButton._3, Keys.D3);
				PlayerKeys.Add(GamePadButton._4, Keys.D4);
				PlayerKeys.Add(GamePadButton._5, Keys.D5);
				PlayerKeys.Add(GamePadButton._6, Keys.D6);
				PlayerKeys.Add(GamePadButton._7, Keys.D7);
				PlayerKeys.Add(GamePadButton._8, Keys.D8);
				PlayerKeys.Add(GamePadButton._9, Keys.D9);

				//custom
				PlayerKeys.Add(GamePadButton.SPACE, Keys.Space);
				PlayerKeys.Add(GamePadButton.DELETE, Keys.Delete);
                // Backspace uses Keys.Back. In GamePadButtonInputLetter, both BACKSPACE and DELETE
                // are displayed as "DELETE".
                PlayerKeys.Add(GamePadButton.BACKSPACE, Keys.Back);
                

			}
		}

    }
}
