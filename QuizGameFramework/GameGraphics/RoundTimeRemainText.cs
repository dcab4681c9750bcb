/*
 * Keeps the blue round timer text: SetUp sets its look and position, Display puts it on screen
 * only when its string is non-empty, and Remove takes it off.
 */
using Microsoft.Xna.Framework;
using GameObjects.GameGraphics;
using GameObjects.GamePlayers;
using QuizGameFramework.GameManagers;
using QuizGameFramework.GameGraphics;
using GameObjects.GameManager;

namespace QuizGameFramework.GameGraphics
{
    public static class RoundTimeRemainText
    {
        public static GameText Text = new GameText();

        public static void Remove()
        {
            SpriteBatchActions.RemoveScreenGraphics(Text);
        }

        public static void SetUp()
        {
            Text.GraphicName = "RoundTimeRemain*";
            // X and Y come from separate GetSizedValue calls, and each call uses only the axis it
            // was given a non-zero input for.
            Text.TextPosition = new Vector2(SharedValues.GetSizedValue(240,0).X, SharedValues.GetSizedValue(0, 25).Y);
            Text.TextFont = QuizGameManager.TimerFont;

            if (SharedValues.IsSmallestScreen)
            {
                Text.Scale = new Vector2(0.8f, 0.8f);
            }

            Text.TextColour = Microsoft.Xna.Framework.Color.Blue;
        }


        public static void Display()
        {
            // When Value is null or empty, nothing is added, so the timer stays hidden until text
            // is assigned to it.
            if ((Text != null) && (Text.Value != null) && (Text.Value.Length > 0))
            {
                SpriteBatchActions.AddScreenGraphics(Text, false);
            }
            
        }
    }

    
}
