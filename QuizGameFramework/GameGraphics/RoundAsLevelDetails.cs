/*
 * Builds the between-level summary screen as one multi-line text graphic held in a static field.
 * SetUp sets the text's name, position, font, colour, scale and wrap width. Display rebuilds the
 * string on every call from QuizGameManager's running totals and CurrentRound's settings, then
 * puts the text back on screen. SetUp must run before Display, because Display only changes the
 * string and relies on the font and position already set.
 */
using Microsoft.Xna.Framework;
using GameObjects.GameGraphics;
using GameObjects.GamePlayers;
using QuizGameFramework.GameManagers;
using QuizGameFramework.GameGraphics;
using GameObjects.GameManager;


namespace QuizGameFramework.GameGraphics
{
    /// <summary>
    /// Has no instance state: everything goes through the static Text field, so there is a single
    /// shared summary graphic.
    /// </summary>
    public class RoundAsLevelDetails
    {
        public static GameText Text = new GameText();

        public static void SetUp()
        {
            Text.GraphicName = "RoundAsLevelDetailText*";
            Text.TextPosition = new Vector2(50, 200);
            Text.TextFont = QuizGameManager.RoundIntroFont;
            Text.TextColour = Microsoft.Xna.Framework.Color.Black;

            // Only the smallest screen size shrinks the text, to 80 percent on both axes;
            // otherwise Scale keeps whatever value the GameText already had.
            if (SharedValues.IsSmallestScreen)
            {
                Text.Scale = new Vector2(0.8f, 0.8f);
            }

            Text.MaxLineLength = 25;

           
        }

        public static void Display()
        {
            // The screen graphics are cleared and this text is taken off before the string is
            // rebuilt, so the one AddScreenGraphics call at the end is where it goes back on.
            SpriteBatchActions.ClearScreenGraphics();

            SpriteBatchActions.RemoveScreenGraphics(Text);

            // Plain assignment here throws away the previous summary, and every later line appends
            // to it. Numbers are joined by string concatenation, so a total score of 120 reads
            // "SCORE SO FAR: 120".
            Text.Value = "SCORE SO FAR: ";
            Text.Value += QuizGameManager.TotalScore;
            Text.Value += "\n";

            Text.Value += "CORRECT SO FAR: ";
            Text.Value += QuizGameManager.TotalQuestionsRight;
            Text.Value += "\n";

            Text.Value += "WRONG SO FAR: ";
            Text.Value += QuizGameManager.TotalQuestionsWrong;

            // Three newlines leave two blank lines between the running totals and the level
            // settings.
            Text.Value += "\n";
            Text.Value += "\n";
            Text.Value += "\n";

            Text.Value += "LEVEL: ";
            Text.Value += QuizGameManager.CurrentRound.RoundNumber;

            Text.Value += "\n";

            // A topic with no value is shown as RANDOM; otherwise the topic value is printed after
            // the label.
            if (QuizGameManager.CurrentRound.QuestionTopic.HasValue)
            {
                Text.Value += "QUESTION TOPIC: ";
                Text.Value += QuizGameManager.CurrentRound.QuestionTopic.Value;
            }
            else
            {
                Text.Value += "QUESTION TOPIC: RANDOM";
            }

            Text.Value += "\n";

            // Unlike the topic, a missing question format prints nothing at all, not even a
            // newline.
            if (QuizGameManager.CurrentRound.QuestionFormat.HasValue)
            {
                Text.Value += "QUESTION FORMAT: ";
                Text.Value += QuizGameManager.CurrentRound.QuestionFormat.Value;
                Text.Value += "\n";
            }


            Text.Value += "ANSWER FORMAT: ";
            // The answer format is printed without any HasValue or range check, so its line is
            // always present.
            Text.Value += QuizGameManager.CurrentRound.AnswerFormat;

            Text.Value += "\n";
          
            
            if (QuizGameManager.CurrentRound.RoundTimeLimit.HasValue)
            {
                Text.Value += "ROUND TIME LIMIT: ";
                Text.Value += QuizGameManager.CurrentRound.RoundTimeLimit.Value;
                Text.Value += "\n";
            }

            if (QuizGameManager.CurrentRound.QuestionsTimeLimit.HasValue)
            {
                Text.Value += "QUESTION TIME LIMIT: ";
                Text.Value += QuizGameManager.CurrentRound.QuestionsTimeLimit.Value;
                Text.Value += "\n";
            }

            // From here on, each numeric setting is shown only when it is above zero, so 0 or -1
            // hides the line. For example, an AnswersCorrectTarget of 10 adds "ANSWER CORRECT
            // TARGET: 10". RoundDetails tests these two answer targets against -1 instead, so a
            // target of 0 shows there but not here.
            if (QuizGameManager.CurrentRound.AnswersCorrectTarget > 0)
            {
                Text.Value += "ANSWER CORRECT TARGET: ";
                Text.Value += QuizGameManager.CurrentRound.AnswersCorrectTarget;
                Text.Value += "\n";
            }

            if (QuizGameManager.CurrentRound.AnswersWrongTarget > 0)
            {
                Text.Value += "ANSWER WRONG LIMIT: ";
                Text.Value += QuizGameManager.CurrentRound.AnswersWrongTarget;
                Text.Value += "\n";
            }
            
            if (QuizGameManager.CurrentRound.NumberOfQuestionsToAsk > 0)
            {
                Text.Value += "NUMBER OF QUESTIONS: ";
                Text.Value += QuizGameManager.CurrentRound.NumberOfQuestionsToAsk;
                Text.Value += "\n";
            }

            if (QuizGameManager.CurrentRound.RoundScoreTarget > 0)
            {
                Text.Value += "ROUND TARGET SCORE: ";
                Text.Value += QuizGameManager.CurrentRound.RoundScoreTarget;
                Text.Value += "\n";
            }

            if (QuizGameManager.CurrentRound.StartingRoundScore > 0)
            {
                Text.Value += "ROUND STARTING SCORE: ";
                Text.Value += QuizGameManager.CurrentRound.StartingRoundScore;
                Text.Value += "\n";
            }

            if (QuizGameManager.CurrentRound.QuestionCorrectScoreAddition > 0)
            {
                Text.Value += "CORRECT ANSWER POINTS: ";
                Text.Value += QuizGameManager.CurrentRound.QuestionCorrectScoreAddition;
                Text.Value += "\n";
            }

            if (QuizGameManager.CurrentRound.QuestionWrongScoreReduction > 0)
            {
                Text.Value += "WRONG ANSWER POINTS REDUCTION: ";
                Text.Value += QuizGameManager.CurrentRound.QuestionWrongScoreReduction;
                Text.Value += "\n";
            }

            // The text is added only after the whole string is built.
            SpriteBatchActions.AddScreenGraphics(Text);
            
        }
    }

    
}
