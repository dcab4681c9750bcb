/*
 * Marks the current round complete once the number of questions asked reaches the number to ask.
 * The int constructor also writes that count onto the current round, so the round must exist when
 * the rule is created; the parameterless constructor uses whatever count the round already holds.
 */
using Microsoft.Xna.Framework;
using System;
using GameObjects.GameManager;
using GameObjects.GameRules;
using QuizGameFramework.GameManagers;


namespace QuizGameFramework.GameRules
{
    public class Rule_RoundAllQuestionsComplete : GameRule
    {
        public Rule_RoundAllQuestionsComplete(int numQuestions)
            : base("Rule_RoundAllQuestionsComplete", "Sets and then Checks if all questions Asked for Round Complete")
        {
            QuizGameManager.CurrentRound.NumberOfQuestionsToAsk = numQuestions;
        }

        public Rule_RoundAllQuestionsComplete()
            : base("Rule_RoundAllQuestionsComplete", "Checks if all questions Asked for Round Complete")
        {
        }

        public override void Check()
        {
            this.CriteriaMatched = false;

            // With 10 to ask, the rule matches from the tenth asked question onward. Nothing here
            // clears RoundComplete once it is set.
            if (QuizGameManager.CurrentRound.NumberOfQuestionsAsked >= QuizGameManager.CurrentRound.NumberOfQuestionsToAsk)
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
