/*
 * Keeps one time as the tick count on the only line of Scoreboard.txt. UpdateScoresFile writes the
 * given time without comparison and reloads it into BestLevelScore.
 */
using System;
using System.Collections.Generic;

using GameObjects.GameLoaders;

namespace GameObjects.GameScores
{
    public static class GameSingleScoreTimeLoader
    {
        private static string ScoreBoardFileName = "Scoreboard.txt";
        public static TimeSpan BestLevelScore = new TimeSpan();

        public static void LoadScoresFromFile()
        {
            Dictionary<int, string> values = TextFileLoader.ReadTextFileTo_LineNum_String(ScoreBoardFileName, true);

            // An empty file leaves BestLevelScore as it was, which is zero at start; a first line
            // that is not an integer makes Convert.ToInt64 throw.
            if (values != null && values.Count > 0)
            {
                BestLevelScore = TimeSpan.FromTicks(Convert.ToInt64(values[0]));
            }
        }

        public static void UpdateScoresFile(TimeSpan levelTime)
        {
            TextFileLoader.CreateFile(ScoreBoardFileName, true);

            string[] values = new string[1];
            values[0] = levelTime.Ticks.ToString();

            TextFileLoader.WriteToFile(ScoreBoardFileName, values);
            LoadScoresFromFile();
        }
    }
}
