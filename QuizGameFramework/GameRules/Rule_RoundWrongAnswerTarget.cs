/*
 * Marks the current round complete when its wrong answer count reaches the wrong answer target.
 * The int constructor sets that target on the current round; the parameterless one uses the target
 * the round already holds.
 */
using Microsoft.Xna.Framework;
using System;
using GameObjects.GameManager;
using GameObjects.GameRules;
using QuizGameFramework.GameManagers;

namespace QuizGameFramework.GameRules
{
    public class Rule_RoundWrongAnswerTarget : GameRule
    {
        public Rule_RoundWrongAnswerTarget(int targetWrong)
            : base("Rule_RoundWrongAnswerTarget", "Sets and then Checks if the Wrong Answer Target (PLAYER LIVES) for Round Complete (OR FAILURE)")
        {
            QuizGameManager.CurrentRound.AnswersWrongTarget = targetWrong;
        }

        public Rule_RoundWrongAnswerTarget()
            : base("Rule_RoundWrongAnswerTarget", "Checks if the Wrong Answer Target (PLAYER LIVES) for Round Complete (OR FAILURE)")
        {
        }

        public override void Check()
        {
            this.CriteriaMatched = false;

            // With a target of 3, the third wrong answer completes the round. A target of 0
            // matches on the first check.
            if (QuizGameManager.CurrentRound.AnswersWrong >= QuizGameManager.CurrentRound.AnswersWrongTarget)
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
