/*
 * Marks the current round complete when its correct answer count reaches the target. The int
 * constructor first sets that target on the current round.
 */
using Microsoft.Xna.Framework;
using System;
using GameObjects.GameManager;
using GameObjects.GameRules;
using QuizGameFramework.GameManagers;

namespace QuizGameFramework.GameRules
{
    public class Rule_RoundCorrectAnswerTarget : GameRule
    {
        public Rule_RoundCorrectAnswerTarget(int targetCorrect)
            : base("Rule_RoundCorrectAnswerTarget", "Sets and then Checks if the Correct Answer Target for Round Complete")
        {
            QuizGameManager.CurrentRound.AnswersCorrectTarget = targetCorrect;
        }

        public Rule_RoundCorrectAnswerTarget()
            : base("Rule_RoundCorrectAnswerTarget", "Checks if the Correct Answer Target for Round Complete")
        {
        }

        public override void Check()
        {
            this.CriteriaMatched = false;

            // With a target of 5, the rule matches at 5 or more correct answers. A target of 0
            // matches on the first check.
            if (QuizGameManager.CurrentRound.AnswersCorrect >= QuizGameManager.CurrentRound.AnswersCorrectTarget)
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
