/*
 * A plain text question in the TEXT_QUESTION format. It stores the question text, shows it through
 * QuestionText.Display and returns it from ToString. Answers arrive either as ready QuestionAnswer
 * objects, which pass through the PossibleAnswers setter and its duplicate filter, or as separate
 * lists of wrong and correct texts.
 */
using QuizGameFramework.GameObjects.Questions;
using QuizGameFramework.GameGraphics; using System; using System.Collections.Generic; using System.Linq; using System.Text; using System.Threading.Tasks;  

namespace QuizGameFramework.GameObjects.TextQuestion 
{ 
    public class Question : GameObjects.Question 
    {
        public string Text = "";

        public Question(string questionText, List<QuestionAnswer> answers, QuestionTopic topic)
            : base(QuestionFormat.TEXT_QUESTION, topic)
        {
            Text = questionText;
            // The setter keeps the caller's list and de-duplicates that list itself.
            PossibleAnswers = answers;
        }

        public Question(string questionText, List<QuestionAnswer> answers, List<QuestionTopic> topics)
            : base(QuestionFormat.TEXT_QUESTION, topics)
        {
            Text = questionText;
            PossibleAnswers = answers;
        }

        public Question(string questionText, List<string> wrongAnswers, List<string> correctAnswers, QuestionTopic topic)
            : base(QuestionFormat.TEXT_QUESTION, topic)
        {
            Text = questionText;
            // Wrong texts are added before correct ones and bypass the setter's duplicate filter;
            // since RandomAnswerOrder stays true, the display shuffle hides this order.
            foreach (string wrongAnswer in wrongAnswers)
            {
                GenerateWrongAnswer(wrongAnswer);
            }
            foreach (string correctAnswer in correctAnswers)
            {
                GenerateCorrectAnswer(correctAnswer);
            }
        }

        public Question(string questionText, List<string> wrongAnswers, List<string> correctAnswers, List<QuestionTopic> topics)
            : base(QuestionFormat.TEXT_QUESTION, topics)
        {
            Text = questionText;
            foreach (string wrongAnswer in wrongAnswers)
            {
                GenerateWrongAnswer(wrongAnswer);
            }
            foreach (string correctAnswer in correctAnswers)
            {
                GenerateCorrectAnswer(correctAnswer);
            }
        }

        public override string ToString()
        {
            return Text;
        }

        public override void DisplayQuestion()
        {
            QuestionText.Display(Text);
        }
    } 
} 
