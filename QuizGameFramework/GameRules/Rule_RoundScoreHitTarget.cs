/*
 * Marks the current round complete when its score reaches the round's score target. No constructor
 * sets the target, so the rule reads whatever target the round already holds.
 */
using Microsoft.Xna.Framework;
using System;
using GameObjects.GameManager;
using GameObjects.GameRules;
using QuizGameFramework.GameManagers;

namespace QuizGameFramework.GameRules
{
    public class Rule_RoundScoreHitTarget : GameRule
    {
        public Rule_RoundScoreHitTarget()
            : base("Rule_RoundScoreHitTarget", "Checks if Player has hit target score for round")
        {
        }

        public override void Check()
        {
            this.CriteriaMatched = false;

            if (QuizGameManager.CurrentRound.RoundScore >= QuizGameManager.CurrentRound.RoundScoreTarget)
            {
                this.CriteriaMatched = true;
            }
        }

        public override void Action()
        {
            if (this.CriteriaMatched == true)
            {
                QuizGameManager.CurrentRound.RoundComplete = true;
            }
        }
    }
}
