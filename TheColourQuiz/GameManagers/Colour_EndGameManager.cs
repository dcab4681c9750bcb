/*
 * Saves a total that beats the top score and keeps it as the new top score, then flags
 * before-update rules for removal and queues a level-complete rule for the first player.
 */
using GameObjects.GameManager;
using GameObjects.GameRules;
using QuizGameFramework.GameManagers;
using TheColourQuiz.GameObjects.QuestionAnswers;
using TheColourQuiz.GameRules;
using TheMaskQuiz.GameLoaders;

namespace TheColourQuiz.GameManagers
{
    public class Colour_EndGameManager : EndGameManager
    {
        public override void EndGame()
        {
            // A tie does not rewrite the scores file.
            if (QuizGameManager.TopScore < QuizGameManager.TotalScore)
            {
                HighScoreLoader.UpdateScoresFile(QuizGameManager.TotalScore);
                QuizGameManager.TopScore = QuizGameManager.TotalScore;
            }

            GameRuleManager.RemoveAllBeforeUpdateRuleRequested = true;
            GameRuleManager.AddAfterUpdateRule(new GameRules.Rule_LevelIsComplete(SharedValues.Players[0]));
        }
    }
}
