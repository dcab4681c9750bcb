/*
 * Times the whole round. Construction records the round start, sets the expiry, prepares the
 * remaining-time text and shows the allowed seconds. Each check refreshes and redisplays the
 * remaining seconds and matches once the expiry is reached; Action then reports the round timeout
 * and flags the rule for removal.
 */
using Microsoft.Xna.Framework;
using System;
using GameObjects.GameManager;
using GameObjects.GameRules;
using QuizGameFramework.GameManagers;
using QuizGameFramework.GameGraphics;

namespace QuizGameFramework.GameRules
{
    public class Rule_RoundTimeAllowed : GameRule
    {
        DateTime roundExpiredTime;
        public Rule_RoundTimeAllowed(TimeSpan timeAllowed)
            : base("Rule_RoundTimeAllowed", "Sets and then Checks the expiry time for Round to Complete")
        {
            QuizGameManager.CurrentRound.RoundStartTime = DateTime.Now;
            roundExpiredTime = DateTime.Now.Add(timeAllowed);

            RoundTimeRemainText.SetUp();
            if (timeAllowed.TotalSeconds > 0)
            {
                RoundTimeRemainText.Text.Value = Math.Round(timeAllowed.TotalSeconds).ToString().Replace("-", "");
            }
            else
            {
                // With zero or negative time allowed, the text starts empty, but the first Check
                // overwrites it with the rounded remaining seconds.
                RoundTimeRemainText.Text.Value = null;
            }

            RoundTimeRemainText.Display();
        }

        public override void Check()
        {
            this.CriteriaMatched = false;

            // The minus sign is stripped, so time past expiry shows as a positive number of
            // seconds.
            RoundTimeRemainText.Text.Value = Math.Round((roundExpiredTime - DateTime.Now).TotalSeconds).ToString().Replace("-", "");
            RoundTimeRemainText.Display();


            if (roundExpiredTime <= DateTime.Now)
            {
                this.CriteriaMatched = true;
            }
        }

        public override void Action()
        {
            if (this.CriteriaMatched == true)
            {
                QuizGameManager.RoundTimedOut();
                this.RemoveMe = true;
                this.CriteriaMatched = false;
            }
        }
    }
}
