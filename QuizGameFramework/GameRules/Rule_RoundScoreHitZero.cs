/*
 * On each check, clamps a zero or negative round score to zero and records a match, so a score of
 * -3 becomes 0. Action does nothing, so the match flag is the only outcome besides the clamp.
 */
using Microsoft.Xna.Framework;
using System;
using GameObjects.GameManager;
using GameObjects.GameRules;
using QuizGameFramework.GameManagers;

namespace QuizGameFramework.GameRules
{
    public class Rule_RoundScoreHitZero : GameRule
    {
        public Rule_RoundScoreHitZero()
            : base("Rule_RoundScoreHitZero", "Checks if Player has 0 score remaining after losing all available points")
        {
        }

        public override void Check()
        {
            this.CriteriaMatched = false;

            if (QuizGameManager.CurrentRound.RoundScore <= 0)
            {
                QuizGameManager.CurrentRound.RoundScore = 0;
                this.CriteriaMatched = true;
            }
        }

        public override void Action()
        {
        }
    }
}
