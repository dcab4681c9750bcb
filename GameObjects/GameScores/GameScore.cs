/*
 * Keeps a score as the text of a GameText, so the number is parsed from that text and written back
 * to it on every read and write.
 */
using System;

using GameObjects.GameGraphics;

namespace GameObjects.GameScores
{
    public class GameScore
    {
        private GameText _scoreText = null;

        public double Value
        {
            get
            {
                // When Value is read before any set, a GameText holding 0 is created. Text that
                // does not parse as a double reads as int.MaxValue.
                if (_scoreText == null)
                {
                    _scoreText = new GameText();
                    _scoreText.Value = "0";
                }

                double val = 0;
                try
                {
                    val = Convert.ToDouble(_scoreText.Value);
                }
                catch
                {
                    val = int.MaxValue;
                }

                return val;
            }
            set
            {
                if (_scoreText == null)
                {
                    _scoreText = new GameText();
                }

                _scoreText.Value = value.ToString();
            }
        }

        public GameText ScoreText
        {
            get { return _scoreText; }
            set 
            {
                // Assigning replaces the text with its whole-number value; text that fails
                // Convert.ToInt32, such as 3.5 or abc, becomes 0.
                int val = 0;
                try
                {
                    val = Convert.ToInt32(value.Value);
                }
                catch
                { }

                _scoreText = value;

                _scoreText.Value = val.ToString();
            }
        }

        /// <summary>
        /// Goes through Value: it reads and parses the text, adds the amount, then writes the
        /// result back as text.
        /// </summary>
        public void AddToScore(int amount)
        {
            Value += amount;
        }

        public void DecreaseScore(int amount)
        {
            Value -= amount;
        }

        public void ResetScore()
        {
            Value = 0;
        }
    }
}
