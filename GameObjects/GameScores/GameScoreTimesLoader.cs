/*
 * Keeps best times per level in memory and in Scoreboard.txt, one line of tick counts per level,
 * starting at level 1. UpdateScoresFile stores the given time for a level, rewrites the whole file
 * from the dictionary and reloads it. The other score loaders use the same file name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GameObjects.GameLoaders;

namespace GameObjects.GameScores
{
    public static class GameScoreTimesLoader
    {
        private static string ScoreBoardFileName = "Scoreboard.txt";
        // dictionary with level number and best time
        public static Dictionary<int, TimeSpan> BestLevelScores = new Dictionary<int, TimeSpan>();

        public static void LoadScoresFromFile()
        {
            Dictionary<int, string> values = TextFileLoader.ReadTextFileTo_LineNum_String(ScoreBoardFileName, true);

            int count = values.Count();

            if (values != null)
            {
                // Line index i holds level i + 1. A line that fails Convert.ToInt64, such as the
                // empty line of an unscored level, is skipped, and any entry already held for that
                // level stays.
                for (int i = 0; i < count; i++)
                {
                    try
                    {
                        if (BestLevelScores.ContainsKey(i + 1))
                        {
                            BestLevelScores[i + 1] = TimeSpan.FromTicks(Convert.ToInt64(values[i]));
                        }
                        else
                        {
                            BestLevelScores.Add((i + 1), TimeSpan.FromTicks(Convert.ToInt64(values[i])));
                        }
                    }
                    catch
                    { }
                }
            }
        }

        public static void UpdateScoresFile(int level, TimeSpan levelTime)
        {
            TextFileLoader.CreateFile(ScoreBoardFileName, true);

            // The given time replaces any stored one without being compared to it.
            if (BestLevelScores.Keys.Contains(level))
            {
                BestLevelScores[level] = levelTime;
            }
            else
            {
                BestLevelScores.Add(level, levelTime);
            }

            // a line a level from level 1, a level with no score on an empty line
            int count = BestLevelScores.Keys.Max();

            // Example: with times for levels 1 and 3 stored, the file gets 3 lines: the ticks for
            // level 1, an empty line, then the ticks for level 3.
            string[] values = new string[count];

            for (int i = 0; i < count; i++)
            {
                values[i] = BestLevelScores.ContainsKey(i + 1) ? BestLevelScores[i + 1].Ticks.ToString() : "";
            }

            TextFileLoader.WriteToFile(ScoreBoardFileName, values);
            LoadScoresFromFile();
        }
    }
}
