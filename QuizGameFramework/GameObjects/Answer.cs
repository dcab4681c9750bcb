/*
 * Holds the text of one answer option, set once by the constructor.
 */
using GameObjects.GameGraphics;

namespace QuizGameFramework.GameObjects
{
    public class Answer
    {
        public string Text = "";

        public Answer(string answerText)
        {
            this.Text = answerText;
        }
    }
}
