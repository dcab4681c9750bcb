/*
 * Manages one shared on-screen text for keyboard output: SetUp builds it with a fixed position,
 * font, colour, scale and length limit and registers it for drawing, Display builds it on first
 * use and registers it again, and Remove blanks it and unregisters it.
 */
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using GameObjects.GameGraphics;

namespace GameObjects.GamePlayers.Keyboard
{
    public static class KeyboardOutputText
    {
        public static GameText Text;

        /// <summary>
        /// Requires SetUp or Display to have run first; while Text is still null, the first line
        /// throws.
        /// </summary>
        public static void Remove()
        {
            Text.Value = "";
            SpriteBatchActions.RemoveScreenGraphics(Text);
        }

        public static void SetUp()
        {
            Text = new GameText();
            Text.GraphicName = "KeyboardOutputText*";
            Text.TextPosition = new Vector2(50, 50);
            Text.TextFont = GameManager.SharedValues.Font;
            Text.TextColour = Color.Blue;
            Text.Scale = new Vector2(3, 3);
            Text.MaxLength = 26;
            SpriteBatchActions.AddScreenGraphics(Text);
        }

        public static void Display()
        {
            if (Text == null)
            {
                SetUp();
            }
            // The text is unregistered before being added again, so each call starts from a fresh
            // registration of the same object.
            SpriteBatchActions.RemoveScreenGraphics(Text);
            SpriteBatchActions.AddScreenGraphics(Text);
        }
    }
}
