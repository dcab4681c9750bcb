/*
 * Polls the first player's pressed control ids on each check and matches them by exact text
 * against the current question's displayed answers. On a match it colours the pressed graphic
 * green or red, removes the temporary rules and stores the answer text. Action then submits that
 * text through the quiz manager and resets both the stored text and the match flag. For highest
 * and lowest value formats, correctness comes from comparing answer values; other formats use the
 * answer's own flag.
 */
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
            // Reset on every check, so Action only submits after a match found in the same check.
            this.CriteriaMatched = false;

            List<string> pressedIds = SharedValues.Players[0].GamePad.GetPressedIds();
            if (pressedIds != null && pressedIds.Count > 0)
            {
                foreach(string pressedId in pressedIds)
                {
                    foreach(QuestionAnswer QA in QuestionsStore.CurrentQuestion.DisplayedAnswers)
                    {
                        // Equal length plus Contains means the id must equal the answer text
                        // exactly. For example, "Paris" does not match a pressed id "Paris2"
                        // because the lengths differ.
                        if (pressedId.Length == QA.Answer.Text.Length && pressedId.Contains(QA.Answer.Text))
                        {
                            bool correct = false;

                            switch (QuestionsStore.CurrentQuestion.QuestionFormat)
                            {
                                case QuestionFormat.PICTURE_ANSWER_HIGHEST_VALUE:
                                    // A pressed answer is correct when its value equals the
                                    // biggest value among the answers, so answers tied for the top
                                    // value are all correct.
                                    if (QA.AnswerValue.Value.CompareTo(QuestionsStore.CurrentQuestion.GetBiggestValueAnswer().AnswerValue.Value) == 0)
                                    {
                                        correct = true;
                                    }
                                    break;

                                case QuestionFormat.PICTURE_ANSWER_LOWEST_VALUE:
                                    if (QA.AnswerValue.Value.CompareTo(QuestionsStore.CurrentQuestion.GetLowestValueAnswer().AnswerValue.Value) == 0)
                                    {
                                        correct = true;
                                    }
                                    break;

                                default:
                                    // Any other format uses the Correct flag stored on the answer
                                    // itself.
                                    correct = QA.Correct;
                                    break;
                            }

                            if (correct)
                            {
                                SpriteBatchActions.ModifyScreenGraphicColour(pressedId, Color.Green);
                            }
                            else
                            {
                                SpriteBatchActions.ModifyScreenGraphicColour(pressedId, Color.Red);
                            }

                            //disable the others
                            QuizGameManager.RemoveTemporaryRules();

                            // The matched text is kept for Action, which runs after Check.
                            this.CriteriaMatched = true;
                            AnswerSubmitted = QA.Answer.Text;
                            // This leaves only the answer loop; any further pressed ids are still
                            // checked.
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
