/*
 * Shows an end-of-level screen, built from QuizGameManager.CurrentRound, that reports whether the
 * level was completed. On failure it also lists each target that was set. SetUp styles the shared
 * Text once, and Display rebuilds its contents and puts it on a cleared screen.
 */
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using GameObjects.GameRules;
using Microsoft.Xna.Framework;
using QuizGameFramework.GameManagers;

namespace QuizGameFramework.GameGraphics
{   
    public class EndRoundAsLevelSummary
    {
        public static GameText Text = new GameText();

        /// <summary>
        /// Must run before Display, because Display sets only the Value. The 0.8 scale shrinks text
        /// on the smallest screens.
        /// </summary>
        public static void SetUp()
        {
            Text.GraphicName = "EndRoundAsLevelSummaryText*";
            Text.TextPosition = new Vector2(50, 200);
            Text.TextFont = QuizGameManager.RoundIntroFont;
            Text.TextColour = Microsoft.Xna.Framework.Color.Black;
            if (SharedValues.IsSmallestScreen)
            {
                Text.Scale = new Microsoft.Xna.Framework.Vector2(0.8f, 0.8f);
            }
            Text.MaxLineLength = 25;            
            
        }

        public static void Display()
        {
            // Wipes every screen graphic so the summary is shown alone, then removes Text in case
            // it is still listed, so it is not added twice.
            SpriteBatchActions.ClearScreenGraphics();
             SpriteBatchActions.RemoveScreenGraphics(Text);
            // For round 3 completed, this gives "LEVEL: 3 LEVEL  COMPLETE ".
            Text.Value = "LEVEL: "+QuizGameManager.CurrentRound.RoundNumber.ToString();
            Text.Value +=  (" LEVEL "+ (QuizGameManager.CurrentRound.RoundSuccess ? " COMPLETE " : " FAILED "));
            if (!QuizGameManager.CurrentRound.RoundSuccess)
            {
                Text.Value += ("\n FAILURE REASON \n");
                // A target of -1 or below means it was not set, and it is left out. For example, 4
                // correct against a target of 6 adds "ANSWERS CORRECT : 4 / 6" followed by a
                // newline.
                if (QuizGameManager.CurrentRound.AnswersCorrectTarget>-1)
                {
                    Text.Value += "ANSWERS CORRECT : "+QuizGameManager.CurrentRound.AnswersCorrect+" / "+QuizGameManager.CurrentRound.AnswersCorrectTarget.ToString();
                    Text.Value += "\n";
                }
                if (QuizGameManager.CurrentRound.AnswersWrongTarget > -1)
                {
                    Text.Value += "ANSWER WRONG : " + QuizGameManager.CurrentRound.AnswersWrong + " / " + QuizGameManager.CurrentRound.AnswersWrongTarget.ToString();
                    Text.Value += "\n";
                }
                if (QuizGameManager.CurrentRound.RoundScoreTarget> -1)
                {
                    Text.Value += "ROUND SCORE: " + QuizGameManager.CurrentRound.RoundScore + " / " + QuizGameManager.CurrentRound.RoundScoreTarget.ToString();
                    Text.Value += "\n";
                }
            }
            SpriteBatchActions.AddScreenGraphics(Text);
            
            
          
        }
    }
}
