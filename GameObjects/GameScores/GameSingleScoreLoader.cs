/*
 * Keeps one score as the only line of Scoreboard.txt. UpdateScoresFile writes the given score
 * without comparison and reloads it into BestLevelScore.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GameObjects.GameLoaders;

namespace GameObjects.GameScores
{
    public static class GameSingleScoreLoader
    {
        private static string ScoreBoardFileName = "Scoreboard.txt";
        public static int BestLevelScore = 0;

        public static void LoadScoreFromFile()
        {
            Dictionary<int, string> values = TextFileLoader.ReadTextFileTo_LineNum_String(ScoreBoardFileName, true);

            // An empty file leaves BestLevelScore as it was; a first line that is not an integer
            // makes Convert.ToInt32 throw out of this method.
            if (values != null && values.Count > 0)
            {
                BestLevelScore = Convert.ToInt32(values[0]);
            }
        }

        public static void UpdateScoresFile(int score)
        {
            TextFileLoader.CreateFile(ScoreBoardFileName, true);

            string[] values = new string[1];
            values[0] = score.ToString();

            TextFileLoader.WriteToFile(ScoreBoardFileName, values);
            LoadScoreFromFile();

        }

        
    }
}
