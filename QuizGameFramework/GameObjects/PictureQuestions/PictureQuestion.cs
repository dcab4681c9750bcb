/*
 * Defines a question shown as text with a named picture. Constructors store both and fill the
 * answers, either straight from a QuestionAnswer list or by generating them from wrong and correct
 * string lists. They also feed each answer's text to RandomWords.AddRandomWords, per topic when
 * topics are given. DisplayQuestion passes the text and picture name to QuestionPicture.Display.
 */
using Android.Util;
using System.Collections.Generic;

using QuizGameFramework.GameObjects.Questions;
using QuizGameFramework.GameGraphics;

namespace QuizGameFramework.GameObjects.PictureQuestions
{
    public class Question: QuizGameFramework.GameObjects.Question
    {
        public string TextQuestion="";
        public string PictureName="";
        public Question(string question, string pictureName, List<QuestionAnswer> answers)
            : base(QuestionFormat.PICTURE_QUESTION)
        {
            TextQuestion = question;
            PictureName = pictureName;
            // Keeps a reference to the caller's list, not a copy, so edits to that list afterwards
            // change this question too.
            this.PossibleAnswers = answers;
            foreach(QuestionAnswer answer in answers)
            {
                RandomWords.AddRandomWords(answer.Answer.Text);
            }
        }

        public Question(string question, string pictureName, List<string> wrongAnswers, List<string> correctAnswers)
            : base(QuestionFormat.PICTURE_QUESTION)
        {

            TextQuestion = question;
            PictureName = pictureName;
            // Wrong answers go in before correct ones, and each string also reaches RandomWords,
            // with no topic in this overload.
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

        public Question(string question, string pictureName, List<QuestionAnswer> answers,List<QuestionTopic> topics)
            : base(QuestionFormat.PICTURE_QUESTION,topics)
        {
            TextQuestion = question;
            PictureName = pictureName;
            this.PossibleAnswers = answers;

            // Outer loop over topics: with the food set's three topics and three answers,
            // AddRandomWords runs nine times, once per answer and topic pair.
            foreach (QuestionTopic topic in topics)
            {
                foreach (QuestionAnswer answer in answers)
                {
                    RandomWords.AddRandomWords(answer.Answer.Text,topic);
                }
            }
        }

        public Question(string question, string pictureName, List<QuestionAnswer> answers, QuestionTopic topic)
            : base(QuestionFormat.PICTURE_QUESTION, topic)
        {
            TextQuestion = question;
            PictureName = pictureName;
            this.PossibleAnswers = answers;

            foreach (QuestionAnswer answer in answers)
            {
                RandomWords.AddRandomWords(answer.Answer.Text, topic);
            }
        }

        public override void DisplayQuestion()
        {
            QuestionPicture.Display(TextQuestion, PictureName);
        }
    }
}
