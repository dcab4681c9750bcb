/*
 * Builds the round introduction screen as one navy text graphic held in a static field. SetUp sets
 * its appearance, and Display rebuilds the string from QuizGameManager.CurrentRound and the total
 * score on every call. Display clears the screen graphics before adding the text back. The content
 * overlaps RoundAsLevelDetails, but here the round number comes first, the score comes last,
 * entries are split by blank lines, and different tests decide which settings appear.
 */
using Microsoft.Xna.Framework;
using GameObjects.GameGraphics;
using GameObjects.GamePlayers;
using QuizGameFramework.GameManagers;
using QuizGameFramework.GameGraphics;
using GameObjects.GameManager;


namespace QuizGameFramework.GameGraphics
{
    public class RoundDetails
    {
        public static GameText RoundDetailsText = new GameText();

        public static void SetUp()
        {
            RoundDetailsText.GraphicName = "RoundDetailText*";
            RoundDetailsText.TextPosition = new Vector2(40, 100);
            RoundDetailsText.TextFont = QuizGameManager.RoundIntroFont;
            RoundDetailsText.TextColour = Microsoft.Xna.Framework.Color.Navy;


            // Only the smallest screen size shrinks the text, to 80 percent; otherwise Scale keeps
            // its existing value.
            if (SharedValues.IsSmallestScreen)
            {
                RoundDetailsText.Scale = new Vector2(0.8f, 0.8f);
            }

            RoundDetailsText.MaxLineLength = 25;
            
        }

       
        public static void Display()
        {
            // The screen is emptied and this text is taken off first, so the single
            // AddScreenGraphics call at the end is where it returns.
            SpriteBatchActions.ClearScreenGraphics();
            SpriteBatchActions.RemoveScreenGraphics(RoundDetailsText);

            // The string is reset to empty before appending, because every following line uses +=;
            // without this reset, each call would pile onto the text from the previous call.
            RoundDetailsText.Value = "";
            RoundDetailsText.Value += "ROUND: ";
            RoundDetailsText.Value += QuizGameManager.CurrentRound.RoundNumber;
            RoundDetailsText.Value += "\n";
            RoundDetailsText.Value += "\n";
            RoundDetailsText.Value += "\n";

            // A topic with no value shows as RANDOM QUESTIONS; otherwise the topic value is
            // printed alone, with no label.
            if (QuizGameManager.CurrentRound.QuestionTopic.HasValue)
            {
                RoundDetailsText.Value += QuizGameManager.CurrentRound.QuestionTopic.Value;
            }
            else
            {
                RoundDetailsText.Value += "RANDOM QUESTIONS";
            }

            RoundDetailsText.Value += "\n";
            RoundDetailsText.Value += "\n";
            RoundDetailsText.Value += "\n";

            // Both time-limit labels end in a newline, so each value sits on its own line below
            // its label, followed by a blank line.
            if (QuizGameManager.CurrentRound.RoundTimeLimit.HasValue)
            {
                RoundDetailsText.Value += "ROUND TIME LIMIT: \n";
                RoundDetailsText.Value += QuizGameManager.CurrentRound.RoundTimeLimit.Value;
                RoundDetailsText.Value += "\n";
                RoundDetailsText.Value += "\n";
            }

            if (QuizGameManager.CurrentRound.QuestionsTimeLimit.HasValue)
            {
                RoundDetailsText.Value += "QUESTION TIME LIMIT: \n";
                RoundDetailsText.Value += QuizGameManager.CurrentRound.QuestionsTimeLimit.Value;
                RoundDetailsText.Value += "\n";
                RoundDetailsText.Value += "\n";
            }

            // The answer targets are shown unless they equal -1, so 0 or any other negative value
            // still prints. For example, an AnswersWrongTarget of 0 gives "ANSWER WRONG LIMIT: 0".
            // The settings after these two use > 0 instead.
            if (QuizGameManager.CurrentRound.AnswersCorrectTarget != -1)
            {
                RoundDetailsText.Value += "ANSWER CORRECT TARGET: ";
                RoundDetailsText.Value += QuizGameManager.CurrentRound.AnswersCorrectTarget;
                RoundDetailsText.Value += "\n";
                RoundDetailsText.Value += "\n";
            }

            if (QuizGameManager.CurrentRound.AnswersWrongTarget != -1)
            {
                RoundDetailsText.Value += "ANSWER WRONG LIMIT: ";
                RoundDetailsText.Value += QuizGameManager.CurrentRound.AnswersWrongTarget;
                RoundDetailsText.Value += "\n";
                RoundDetailsText.Value += "\n";
            }

            // The remaining settings are hidden when zero or negative. For example, a
            // NumberOfQuestionsToAsk of 15 adds "NUMBER OF QUESTIONS: 15" followed by a blank
            // line.
            if (QuizGameManager.CurrentRound.NumberOfQuestionsToAsk > 0)
            {
                RoundDetailsText.Value += "NUMBER OF QUESTIONS: ";
                RoundDetailsText.Value += QuizGameManager.CurrentRound.NumberOfQuestionsToAsk;
                RoundDetailsText.Value += "\n";
                RoundDetailsText.Value += "\n";
            }

            if (QuizGameManager.CurrentRound.RoundScoreTarget > 0)
            {
                RoundDetailsText.Value += "ROUND TARGET SCORE: ";
                RoundDetailsText.Value += QuizGameManager.CurrentRound.RoundScoreTarget;
                RoundDetailsText.Value += "\n";
                RoundDetailsText.Value += "\n";
            }

            if (QuizGameManager.CurrentRound.StartingRoundScore > 0)
            {
                RoundDetailsText.Value += "ROUND STARTING SCORE: ";
                RoundDetailsText.Value += QuizGameManager.CurrentRound.StartingRoundScore;
                RoundDetailsText.Value += "\n";
                RoundDetailsText.Value += "\n";
            }

            if (QuizGameManager.CurrentRound.QuestionCorrectScoreAddition > 0)
            {
                RoundDetailsText.Value += "CORRECT ANSWER POINTS: ";
                RoundDetailsText.Value += QuizGameManager.CurrentRound.QuestionCorrectScoreAddition;
                RoundDetailsText.Value += "\n";
                RoundDetailsText.Value += "\n";
            }

            if (QuizGameManager.CurrentRound.QuestionWrongScoreReduction > 0)
            {
                RoundDetailsText.Value += "WRONG ANSWER POINTS REDUCTION: ";
                RoundDetailsText.Value += QuizGameManager.CurrentRound.QuestionWrongScoreReduction;
                RoundDetailsText.Value += "\n";
                RoundDetailsText.Value += "\n";
            }

            // The total score is always the last entry, with a single newline and no blank line
            // after it.
            RoundDetailsText.Value += "SCORE: ";
            RoundDetailsText.Value += QuizGameManager.TotalScore;
            RoundDetailsText.Value += "\n";

            SpriteBatchActions.AddScreenGraphics(RoundDetailsText);
            
        }

    }

    
}
