/*
 * Ends the round as a level once the current round is both complete and flagged to proceed, then
 * flags itself for removal so EndRoundAsLevel runs once.
 */
using Microsoft.Xna.Framework;
using System;
using GameObjects.GameManager;
using GameObjects.GameRules;
using QuizGameFramework.GameManagers;

namespace QuizGameFramework.GameRules
{
    public class Rule_RoundAsLevelIsComplete : GameRule
    {
        public Rule_RoundAsLevelIsComplete()
            : base("Rule_RoundAsLevelIsComplete", "Check if Level was passed")
        {
        }

        public override void Check()
        {
            this.CriteriaMatched = false;

            // Rule_QuestionResultDisplay sets the proceed flag after its delay, so this waits
            // until the last result has been shown.
            if (QuizGameManager.CurrentRound.RoundComplete && QuizGameManager.CurrentRound.RoundCompleteAndProceed == true)
            {
                this.CriteriaMatched = true;
            }
        }

        public override void Action()
        {
            if (this.CriteriaMatched == true)
            {
                QuizGameManager.EndRoundAsLevel();
                this.CriteriaMatched = false;
                this.RemoveMe = true;
            }
        }
    }
}
