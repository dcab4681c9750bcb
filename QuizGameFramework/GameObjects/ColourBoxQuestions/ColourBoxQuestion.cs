/*
 * Defines a question shown as text alongside a colour. Constructors store the text and colour and
 * fill the answers, either by taking a QuestionAnswer list as is or by generating them from wrong
 * and correct string lists. They pass every answer's text to RandomWords.AddRandomWords, with the
 * topic when one is known. DisplayQuestion sends the text, PictureName and colour to
 * QuestionPicture.Display.
 */
using System.Collections.Generic;
using Android.Util;

using Microsoft.Xna.Framework;
using QuizGameFramework.GameObjects.Questions;
using QuizGameFramework.GameGraphics;

namespace QuizGameFramework.GameObjects.ColourBoxQuestions
{
    /// <summary>
    /// Every constructor passes PICTURE_QUESTION to the base, so QuestionsStore format filters and
    /// counts treat it as a picture question.
    /// </summary>
    public class Question: QuizGameFramework.GameObjects.Question
    {
        public string TextQuestion="";
        public Color color;
        /// <summary>
        /// Picture name handed to QuestionPicture.Display together with color; no constructor
        /// changes it.
        /// </summary>
        public string PictureName="Pixel";

        /// <summary>
        /// Stores the caller's list itself rather than a copy, so later edits to that list change
        /// this question's answers.
        /// </summary>
        public Question(string question, Color color, List<QuestionAnswer> answers)
            : base(QuestionFormat.PICTURE_QUESTION)
        {
            TextQuestion = question;
            this.color = color;
            this.PossibleAnswers = answers;
            foreach (QuestionAnswer answer in answers)
            {
                RandomWords.AddRandomWords(answer.Answer.Text);
            }
        }

        public Question(string question, Color color, List<string> wrongAnswers, List<string> correctAnswers)
            : base(QuestionFormat.PICTURE_QUESTION)
        {

            TextQuestion = question;
            this.color = color;
            foreach (string WAnswer in wrongAnswers)
            {
                this.GenerateWrongAnswer(WAnswer);
                RandomWords.AddRandomWords(WAnswer);
            }

            foreach (string CAnswer in correctAnswers)
            {
                this.GenerateCorrectAnswer(CAnswer);
                RandomWords.AddRandomWords(CAnswer);

            }
        }

        /// <summary>
        /// Registers each answer once per topic: three topics and three answers make nine
        /// AddRandomWords calls.
        /// </summary>
        public Question(string question, Color color, List<QuestionAnswer> answers, List<QuestionTopic> topics)
            : base(QuestionFormat.PICTURE_QUESTION,topics)
        {
            TextQuestion = question;
            this.color = color;
            this.PossibleAnswers = answers;
            foreach (QuestionTopic topic in topics)
            {
                foreach (QuestionAnswer answer in answers)
                {
                    RandomWords.AddRandomWords(answer.Answer.Text,topic);
                }
            }
        }

        public Question(string question, Color color, List<QuestionAnswer> answers, QuestionTopic topic)
            : base(QuestionFormat.PICTURE_QUESTION, topic)
        {
            TextQuestion = question;
            this.color = color;
            this.PossibleAnswers = answers;
            foreach (QuestionAnswer answer in answers)
            {
                RandomWords.AddRandomWords(answer.Answer.Text, topic);
            }
        }

        public override void DisplayQuestion()
        {
           QuestionPicture.Display(TextQuestion, PictureName,color);
        }
    }
}
