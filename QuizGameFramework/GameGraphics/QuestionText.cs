/*
 * Shows the plain question text at a configurable position. SetUp copies the position and line
 * length into the shared Text and sets its font and colour. Display swaps in new text without
 * adding a second copy, and Remove blanks and hides it.
 */
using GameObjects.GameGraphics;
using GameObjects.GameManager;

namespace QuizGameFramework.GameGraphics
{
    public static class QuestionText
    {
        public static GameText Text = new GameText();
        public static Microsoft.Xna.Framework.Vector2 TextPosition = new Microsoft.Xna.Framework.Vector2(50, 200);
        /// <summary>
        /// LineLength is copied into Text only in SetUp, so changing it later needs another SetUp.
        /// </summary>
        public static int LineLength = 35;


        public static void Remove()
        {
            // Blanking the value as well as removing the text means a stale question is not shown
            // if Text is added again before Display.
            Text.Value = "";
            SpriteBatchActions.RemoveScreenGraphics(Text);
        }

        public static void SetUp()
        {
            Text.GraphicName = "TextQuestion*";
            Text.TextPosition = TextPosition;
            Text.TextFont = GameManagers.QuizGameManager.QuestionFont;
            Text.TextColour = Microsoft.Xna.Framework.Color.Black;

            if (SharedValues.IsSmallestScreen)
            {
                Text.Scale = new Microsoft.Xna.Framework.Vector2(0.8f, 0.8f);
            }
            Text.MaxLineLength = LineLength;

        }
        
        public static void Display(string text)
        {
          
            SpriteBatchActions.RemoveScreenGraphics(Text);
            Text.Value = text;
            // Re-applied on every Display, so a change to the static TextPosition takes effect on
            // the next question.
            Text.TextPosition = TextPosition;
            SpriteBatchActions.ScreenGraphics.Add(Text);
            
        }
    }
}
