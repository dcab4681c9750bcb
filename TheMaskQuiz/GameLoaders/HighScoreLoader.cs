/*
 * Keeps the top score as the first line of a text file and reads it back as an integer.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using GameObjects.GameLoaders;

using TheMaskQuiz.GameScreens;

namespace TheMaskQuiz.GameLoaders
{
    public static class HighScoreLoader
    {
        static String ScoreBoardFileName = @"QuizScore.txt";

        public static int GetScoreFromFile()
        {
            Dictionary<int, String> wordsAndScores = TextFileLoader.ReadTextFileTo_LineNum_String(ScoreBoardFileName, false);
            if (wordsAndScores != null)
            {
                try
                {
                    return Convert.ToInt32(wordsAndScores[0]);
                }
                catch
                { 
                    //Do Nothing
                }
            }
            return 0;
        }

        public static void UpdateScoresFile(int score)
        {
            TextFileLoader.CreateFile(ScoreBoardFileName, true);
            TextFileLoader.WriteToFile(ScoreBoardFileName, new String[] { score.ToString() });
        }
    }
}
