/*
 * Manages the text that shows the time remaining for a question. SetUp places and styles it,
 * Display adds it to the screen whenever it has a value, and Remove blanks and hides it.
 */
using GameObjects.GameGraphics;
using GameObjects.GameManager;

namespace QuizGameFramework.GameGraphics
{
    public static class QuestionTimeRemainText
    {
        public static GameText Text = new GameText();

 

        /// <summary>
        /// Because the value becomes "" rather than null, a later Display still adds the text.
        /// </summary>
        public static void Remove()
        {
            Text.Value = "";
            SpriteBatchActions.RemoveScreenGraphics(Text);
        }

        public static void SetUp()
        {
            Text.GraphicName = "QuestionTimeRemain*";
            Text.TextPosition = new Microsoft.Xna.Framework.Vector2(SharedValues.GetSizedValue(30,0).X, SharedValues.GetSizedValue(0,20).Y);
            Text.TextFont = GameManagers.QuizGameManager.TimerFont;
            Text.TextColour = Microsoft.Xna.Framework.Color.Black;
            if (SharedValues.IsSmallestScreen)
            {
                Text.Scale = new Microsoft.Xna.Framework.Vector2(0.8f, 0.8f);
            }
        }

        public static void Display()
        {
            // Adds the text only when it has a non-null Value. The Value is assigned by code
            // outside this class.
            if (Text != null && Text.Value != null)
                SpriteBatchActions.AddScreenGraphics(Text, false);
        }
    }
}
