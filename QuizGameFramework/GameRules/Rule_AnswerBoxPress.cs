using Microsoft.Xna.Framework;
using System.Collections.Generic;
using System.Linq;
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using GameObjects.GameRules;
using QuizGameFramework.GameObjects.Questions;
using QuizGameFramework.GameGraphics;
using QuizGameFramework.GameManagers;

namespace QuizGameFramework.GameRules
{
    public class Rule_AnswerBoxPress : GameRule
    {
        private string AnswerSubmitted = "";

        public Rule_AnswerBoxPress()
            : base("Rule_AnswerBoxPress", "Checks if any answer boxes are pressed")
        {

        }

        public override void Check()
        {
            List<string> pressedIds = new List<string>();

            this.CriteriaMatched = false;

            pressedIds = SharedValues.Players[0].GamePad.GetPressedIds();
            if (pressedIds != null && pressedIds.Count > 0)
            {
                foreach(string pressedId in pressedIds)
                {
                    foreach(QuestionAnswer QA in QuestionsStore.CurrentQuestion.DisplayedAnswers)
                    {
                        if (pressedId.Length == QA.Answer.Text.Length && pressedId.Contains(QA.Answer.Text))
                        {
                            bool incorrect = false;

                            switch (QuestionsStore.CurrentQuestion.QuestionFormat)
                            {
                                case QuestionFormat.PICTURE_ANSWER_HIGHEST_VALUE:
                                    if (QA.AnswerValue.Value.CompareTo(QuestionsStore.CurrentQuestion.GetBiggestValueAnswer().AnswerValue.Value) == 0)
                                    {
                                        incorrect = true;
                                    }
                                    break;

                                case QuestionFormat.PICTURE_ANSWER_LOWEST_VALUE:
                                    if (QA.AnswerValue.Value.CompareTo(QuestionsStore.CurrentQuestion.GetLowestValueAnswer().AnswerValue.Value) == 0)
                                    {
                                        incorrect = true;
                                    }
                                    break;

                                default:
                                    incorrect = QA.Correct;
                                    break;
                            }

                            if (incorrect)
                            {
                                SpriteBatchActions.ModifyScreenGraphicColour(pressedId, Color.Green);
                            }
                            else
                            {
                                SpriteBatchActions.ModifyScreenGraphicColour(pressedId, Color.Red);
                            }

                            //disable the others
                            QuizGameManager.RemoveTemporaryRules();

                            this.CriteriaMatched = true;
                            AnswerSubmitted = QA.Answer.Text;
                            break;
                        }
                    }
                }
            }
        }

        public override void Action()
        {
            if (this.CriteriaMatched == true)
            {
                QuizGameManager.SubmitAnswer(AnswerSubmitted);
                AnswerSubmitted = "";
                this.CriteriaMatched = false;
            }
        }
    }
}
