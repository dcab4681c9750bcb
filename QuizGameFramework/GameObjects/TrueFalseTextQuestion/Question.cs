/*
 * A true/false question in the TRUE_FALSE format, where the bool passed in decides which of the
 * texts TRUE and FALSE is marked correct. It shows and returns its text the same way a plain text
 * question does.
 */
using QuizGameFramework.GameObjects.Questions; using System; using System.Collections.Generic; using System.Linq; using System.Text; using System.Threading.Tasks; using QuizGameFramework.GameGraphics; 

namespace QuizGameFramework.GameObjects.TrueFalseTextQuestion 
{ 
    public class Question : GameObjects.Question 
    {
        public string Text = "";

        public Question(string questionText, bool answer, QuestionTopic topic)
            : base(QuestionFormat.TRUE_FALSE, topic)
        {
            Text = questionText;
            SetTrueFalseAnswers(answer);
        }

        public Question(string questionText, bool answer, List<QuestionTopic> topics)
            : base(QuestionFormat.TRUE_FALSE, topics)
        {
            Text = questionText;
            SetTrueFalseAnswers(answer);
        }

        public override string ToString()
        {
            return Text;
        }

        public override void DisplayQuestion()
        {
            QuestionText.Display(Text);
        }

        /// <summary>
        /// Fixes the two-answer layout. With RandomAnswerOrder off, SetDisplayedAnswers sorts the
        /// shown answers back into pool order, so TRUE always appears before FALSE whichever one is
        /// correct. Assigning a fresh list through the setter discards any earlier answers.
        /// </summary>
        private void SetTrueFalseAnswers(bool answer)
        {
            MaximumAnswers = 2;
            RandomAnswerOrder = false;
            PossibleAnswers = new List<QuestionAnswer>();
            if (answer)
            {
                GenerateCorrectAnswer("TRUE");
                GenerateWrongAnswer("FALSE");
            }
            else
            {
                GenerateWrongAnswer("TRUE");
                GenerateCorrectAnswer("FALSE");
            }
        }
        
    } 
} 
