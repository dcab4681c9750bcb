/*
 * Shows and hides a correct or wrong result picture for the last answered question, using two
 * shared static sprites. SetupResultPictures must run first, because until then both fields hold
 * sprites made by the parameterless constructor rather than the textured ones.
 * DisplayQuestionResultSprite registers a before-update rule and clears the question, adding a
 * picture only when ResultShownInNewScreen is set. RemoveQuestionResultSprite undoes this by
 * removing both pictures and unregistering the rule kept in ruleResultDisplay.
 */
using GameObjects.GameGraphics;
using GameObjects.GameRules;
using QuizGameFramework.GameRules;

namespace QuizGameFramework.GameManagers
{
    public static class QuestionResultManager
    {
        public static GameSprite QuestionResultCorrect = new GameSprite();
        public static GameSprite QuestionResultWrong = new GameSprite();

        /// <summary>
        /// Chooses the branch in DisplayQuestionResultSprite; when false, no picture is added there
        /// and AddResultPicture can add one later.
        /// </summary>
        public static bool ResultShownInNewScreen = false;
        /// <summary>
        /// Holds the rule last registered by DisplayQuestionResultSprite, so
        /// RemoveQuestionResultSprite can unregister that same instance.
        /// </summary>
        public static Rule_QuestionResultDisplay ruleResultDisplay;

        public static void SetupResultPictures()
        {
            QuestionResultCorrect = new GameSprite("QuestionCorrect*", TextureStore.GetTexture("AnswerCorrect"), 50, 200);
            // Places the sprite at (50, 200) with both width and height set to ScreenWidth - 50;
            // on an 800-pixel-wide screen that gives a 750 by 750 rectangle.
            QuestionResultCorrect.Position = new Microsoft.Xna.Framework.Rectangle(50, 200, global::GameObjects.GameGraphics.GameGraphicDevice.ScreenWidth - 50, global::GameObjects.GameGraphics.GameGraphicDevice.ScreenWidth - 50);
            QuestionResultWrong = new GameSprite("QuestionWrong*", TextureStore.GetTexture("AnswerWrong"), 50, 200);
            QuestionResultWrong.Position = new Microsoft.Xna.Framework.Rectangle(50, 200, global::GameObjects.GameGraphics.GameGraphicDevice.ScreenWidth - 50, global::GameObjects.GameGraphics.GameGraphicDevice.ScreenWidth - 50);
        }
        public static void DisplayQuestionResultSprite()
        {
            ruleResultDisplay = new Rule_QuestionResultDisplay();

            GameRuleManager.AddBeforeUpdateRule(ruleResultDisplay);

            if (ResultShownInNewScreen)
            {
                // remove the question result here - it is assigned to last question result
                QuizGameManager.ClearQuestion();

                if (QuizGameManager.LastQuestionResult)
                {
                    SpriteBatchActions.AddScreenGraphics(QuestionResultCorrect);
                }
                else
                {
                    SpriteBatchActions.AddScreenGraphics(QuestionResultWrong);
                }

            }
            else
            {
                // remove the question result here - it is current question's result
                QuizGameManager.ClearQuestion(false); 
            }


 

        }

        public static void AddResultPicture()
        {
            SpriteBatchActions.AddScreenGraphics(QuizGameManager.LastQuestionResult ? QuestionResultCorrect : QuestionResultWrong);
        }

        /// <summary>
        /// Removes both pictures but leaves the display rule registered, unlike
        /// RemoveQuestionResultSprite.
        /// </summary>
        public static void RemoveResultPictures()
        {
            SpriteBatchActions.RemoveScreenGraphics(QuestionResultCorrect);
            SpriteBatchActions.RemoveScreenGraphics(QuestionResultWrong);
        }

        public static void RemoveQuestionResultSprite()
        {
            SpriteBatchActions.RemoveScreenGraphics(QuestionResultCorrect);
            SpriteBatchActions.RemoveScreenGraphics(QuestionResultWrong);

            GameRuleManager.RemoveBeforeUpdateRule(ruleResultDisplay);
        }


    }
}
