/*
 * Prepares the next round once the current round is complete and flagged to proceed. Unlike the
 * level variant it does not set RemoveMe, only clearing its flag, so it acts whenever a check
 * finds both flags set.
 */
using Microsoft.Xna.Framework;
using System;
using GameObjects.GameManager;
using GameObjects.GameRules;
using QuizGameFramework.GameManagers;


namespace QuizGameFramework.GameRules
{
    public class Rule_RoundIsComplete : GameRule
    {
        public Rule_RoundIsComplete()
            : base("Rule_CheckRoundIsComplete", "Check All Questions have been answered")
        {
        }

        public override void Check()
        {
            this.CriteriaMatched = false;

            if (QuizGameManager.CurrentRound.RoundComplete && QuizGameManager.CurrentRound.RoundCompleteAndProceed == true)
            {
                this.CriteriaMatched = true;
            }
        }

        public override void Action()
        {
            if (this.CriteriaMatched == true)
            {
                QuizGameManager.PrepareNextRound();
                this.CriteriaMatched = false;
            }
        }
    }
}
