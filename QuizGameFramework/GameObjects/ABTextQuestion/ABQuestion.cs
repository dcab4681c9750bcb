/*
 * Builds a two-choice text question from one correct and one wrong answer string, tagged with one
 * topic or a list of topics, and shows its text through QuestionText.Display.
 */
using System.Collections.Generic;
using QuizGameFramework.GameObjects.Questions;
using QuizGameFramework.GameGraphics;

namespace QuizGameFramework.GameObjects.ABTextQuestion
{
    public class Question: QuizGameFramework.GameObjects.Question
    {
        public string Text = "";
        
        public override string ToString()
        {
            return Text;
        }
        
        /// <summary>
        /// Both constructors differ only in the topic overload passed to the base; each sets
        /// MaximumAnswers to two and generates the correct answer before the wrong one.
        /// </summary>
        public Question(string questionText, string correctAnswer, string wrongAnswer, QuestionTopic topic)
			:base(QuestionFormat.A_OR_B,topic)
		{

            Text =questionText;
            this.MaximumAnswers = 2;
            this.RandomAnswerOrder = true;
            this.GenerateCorrectAnswer(correctAnswer);
            this.GenerateWrongAnswer(wrongAnswer);
		}

        public Question(string questionText, string correctAnswer, string wrongAnswer, List<QuestionTopic> topics)
            : base(QuestionFormat.A_OR_B, topics)
        {

            Text =questionText;
            this.MaximumAnswers = 2;
            this.RandomAnswerOrder = true;
            this.GenerateCorrectAnswer(correctAnswer);
            this.GenerateWrongAnswer(wrongAnswer);
        }

        public override void DisplayQuestion()
        {
            QuestionText.Display(Text);
        }
    }
}
