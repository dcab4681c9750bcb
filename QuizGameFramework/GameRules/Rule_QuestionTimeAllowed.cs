/*
 * Times one question. Construction records the start time, sets the expiry and shows the allowed
 * time in whole seconds. Each check refreshes the remaining-seconds text and matches once the
 * expiry is reached; Action then reports the timeout to the quiz manager and flags the rule for
 * removal.
 */
using Microsoft.Xna.Framework;
using System;
using GameObjects.GameManager;
using GameObjects.GameRules;
using QuizGameFramework.GameManagers;
using QuizGameFramework.GameGraphics;

namespace QuizGameFramework.GameRules
{
    public class Rule_QuestionTimeAllowed : GameRule
    {
        DateTime questionExpiredTime;
        public Rule_QuestionTimeAllowed(TimeSpan timeAllowed)
            : base("Rule_QuestionTimeAllowed", "Sets and then Checks the expiry time for Question to be answered")
        {
            QuizGameManager.CurrentRound.QuestionStartTime = DateTime.Now;
            questionExpiredTime = DateTime.Now.Add(timeAllowed);
            QuestionTimeRemainText.Text.Value = Math.Round(timeAllowed.TotalSeconds).ToString();
        }

        public override void Check()
        {
            this.CriteriaMatched = false;

            // Remaining time is rounded to the nearest whole second, so 2.6 seconds shows "3". The
            // minus sign is stripped, so an overdue time shows as a positive count.
            QuestionTimeRemainText.Text.Value = Math.Round((questionExpiredTime - DateTime.Now).TotalSeconds).ToString().Replace("-", "");

            if (questionExpiredTime <= DateTime.Now)
            {
                this.CriteriaMatched = true;
            }
        }

        public override void Action()
        {
            if (this.CriteriaMatched == true)
            {
                QuizGameManager.QuestionTimedOut();
                this.CriteriaMatched = false;
                // The rule is flagged for removal, so QuestionTimedOut is called only once.
                this.RemoveMe = true;
            }
        }
    }
}
