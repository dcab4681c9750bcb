/*
 * Waits a fixed interval after construction, two seconds by default, then clears the answer result
 * and moves the quiz on. On timeout it removes the result sprite or clears the question, removes
 * itself from the before-update rules, and then either marks the round ready to proceed or shows
 * the next question.
 */
using Microsoft.Xna.Framework;
using System;
using GameObjects.GameManager;
using GameObjects.GameRules;
using GameObjects.GameGraphics;
using QuizGameFramework.GameManagers;


namespace QuizGameFramework.GameRules
{
    public class Rule_QuestionResultDisplay : GameRule
    {
        public static TimeSpan LengthResultShown = new TimeSpan(0, 0, 0, 2);

        private DateTime TimeOut;
        public Rule_QuestionResultDisplay()
            : base("Rule_QuestionResultDisplay", "Takes last Answer Result, Displays a message for set time")
        {
            // The countdown starts at construction, and a change to LengthResultShown affects only
            // rules created afterwards.
            TimeOut = DateTime.Now.Add(LengthResultShown);
        }

        public override void Check()
        {
            this.CriteriaMatched = false;

            if (DateTime.Now > TimeOut)
            {
                this.CriteriaMatched = true;
            }
        }

        public override void Action()
        {
            if (this.CriteriaMatched == true)
            {
                if (QuestionResultManager.ResultShownInNewScreen)
                {
                    QuestionResultManager.RemoveQuestionResultSprite();
                }
                else
                    QuizGameManager.ClearQuestion();

                // The rule removes itself before moving on, so the result is cleared only once.
                GameRuleManager.RemoveBeforeUpdateRule(this);

                if (QuizGameManager.CurrentRound.RoundComplete)
                {
                    // The round-complete rules need both RoundComplete and this flag, so setting
                    // it here lets them act.
                    QuizGameManager.CurrentRound.RoundCompleteAndProceed = true;
                    return;
                }

                //if we get here still playing, get next question in same round
                QuizGameManager.DisplayNextQuestion();
            }
        }
    }
}
