using System;
using System.Collections.Generic;
using System.Linq;

namespace QuizGameFramework.GameObjects.Questions
{
    public static class AnswersStore
    {
        /// <summary>
        /// Keys are upper-cased answer texts, so answers that differ only in case share one entry.
        /// </summary>
        public static Dictionary<string, Answer> AnswersList = new Dictionary<string, Answer>();

        /// <summary>
        /// A null answerText throws.
        /// </summary>
        public static Answer GetAnswer (string answerText)
        {
            for (int i = 0; i < AnswersList.Count; i++)
            {
                string str = AnswersList.ElementAt(i).Value.Text;

                // Equal length plus containment means a case-insensitive match of the whole text.
                if ((str.Length == answerText.Length) && (str.ToUpper().Contains(answerText.ToUpper())))
                    return AnswersList[str.ToUpper()];
            }

           
            // The stored Answer is built from the upper-cased text.
            AnswersList.Add(answerText.ToUpper(), new Answer(answerText.ToUpper()));

            return AnswersList[answerText.ToUpper()];
            
        }
    }

	public class QuestionAnswer
	{
        
        public bool Correct;
        public double? AnswerValue;
        public Answer Answer;

		public QuestionAnswer (string answerText, bool isCorrect)//Ensures that the ANswer will be a unique object (when the names are not case-sensitive equal)
		{
            Answer = AnswersStore.GetAnswer(answerText);
			Correct = isCorrect;
		}

		/// <summary>
		/// The given Answer object is not kept; the stored one with the same text is used instead.
		/// </summary>
		public QuestionAnswer (Answer answer, bool isCorrect)//Ensures that the ANswer will be a unique object (when the names are not case-sensitive equal)
		{
            Answer = AnswersStore.GetAnswer(answer.Text);
			Correct = isCorrect;
		}

        /// <summary>
        /// Valued answers are never marked correct. The other constructors leave AnswerValue null.
        /// </summary>
        public QuestionAnswer(string answerText, double value)
        {
            Answer = AnswersStore.GetAnswer(answerText);
            AnswerValue = value;
            Correct = false;
        }

        public override string ToString()
        {
            return Answer.Text;
        }
	}
}
