using System;
using System.Collections.Generic;
using GameObjects.GamePlayers;
using GameObjects.GameScreens;

namespace GameObjects.GameLevels
{
    /// <summary>
    /// some basic actions to take when dealing with game levels. e.g level up
    /// </summary>
    public static class GameLevelActions
    {
        /// <summary>
        /// The list of levels
        /// </summary>
        public static List<GameLevel> GameLevelList;

        /// <summary>
        /// Removes all levels
        /// </summary>
        public static void RemoveAllLevels()
        {
            GameLevelList = new List<GameLevel>();
        }

        /// <summary>
        /// Add a level to the list
        /// </summary>
        /// <param name="level">Level to add</param>
        public static void AddLevel(GameLevel level)
        {
            if(GameLevelList == null)
            {
                GameLevelList = new List<GameLevel>();
            }
            // Numbers are 1-based and follow insertion order: the third level added gets 3.
            level.LevelNumber = GameLevelList.Count + 1;
            foreach (GameLevel lvl in GameLevelList)
            {
                if (level.LevelNumber == lvl.LevelNumber)
                {
                    throw new Exception("Level Already Exists");
                }
            }
            GameLevelList.Add(level);

            // Set all levels to be in order
            SetLevelsOrderByLevelNum();
        }

        /// <summary>
        /// Sorts ascending by LevelNumber. After any swap, i is set to -1 so the scan restarts from
        /// the first pair. It ends only after a full pass with no swap. Swapped slots hold copies
        /// from GetCopy.
        /// </summary>
        private static void SetLevelsOrderByLevelNum()
        {
            for (int i = 0; i < GameLevelList.Count - 1; i++)
            {
                if (GameLevelList[i].LevelNumber > GameLevelList[i + 1].LevelNumber)
                {
                    var swapLevel = GameLevelList[i + 1].GetCopy();
                    GameLevelList[i + 1] = GameLevelList[i].GetCopy();
                    GameLevelList[i] = swapLevel.GetCopy();
                    i = -1;
                }
            }
        }

        /// <summary>
        /// Replaces all current levels with the given
        /// </summary>
        /// <param name="levels">Levels to replace with</param>
        public static void SetLevels(List<GameLevel> levels)
        {
            // The given levels are used as they are, without renumbering or sorting.
            GameLevelList = new List<GameLevel>();
            GameLevelList.AddRange(levels);
        }

        /// <summary>
        /// Goes to the next level in the list for the player
        /// </summary>
        /// <param name="player"></param>
        public static void IncreaseLevel(GamePlayer player)
        {
            // LevelNumber is 1-based, so as a list index it already points one past the current
            // level. For example, level 3 gives index 3, the fourth level.
            SetLevel(player, player.Level.LevelNumber);
        }

        /// <summary>
        /// Goes to the previous level in the list for the player
        /// </summary>
        /// <param name="player"></param>
        public static void DecreaseLevel(GamePlayer player)
        {
            // The current level is at index LevelNumber - 1, so the previous one is LevelNumber -
            // 2. For example, level 3 gives index 1.
            SetLevel(player, player.Level.LevelNumber - 2);
        }

        /// <summary>
        /// Goes to a certain level in the list for the player
        /// </summary>
        /// <param name="player"></param>
        /// <param name="newLevel"></param>
        public static void GoToLevel(GamePlayer player, int newLevel)
        {
            // newLevel is a 0-based list index, not a LevelNumber.
            SetLevel(player, newLevel);
        }

        /// <summary>
        /// Goes to the first level in the list for the player
        /// </summary>
        /// <param name="player"></param>
        public static void GoToFirstLevel(GamePlayer player)
        {
            SetLevel(player, 0);
        }

        /// <summary>
        /// Set the level for the player. Replaces what the players current level with the given list item of choice
        /// </summary>
        /// <param name="player">Player to update level for</param>
        /// <param name="level">the level to set</param>
        private static void SetLevel(GamePlayer player, int level)
        {
            // With no list, or an index outside it, the player is left unchanged. Going past the
            // last level or before the first does nothing.
            if (GameLevelList != null)
            {
                if (level >= 0 && level < GameLevelList.Count)
                {
                    if (player.Level == null)
                    {
                        // Values are copied field by field into the player's level object rather
                        // than replacing it, so its LevelText stays attached.
                        player.Level = new GameLevel();
                    }
                    player.Level.LevelNumber = GameLevelList[level].LevelNumber;
                    player.Level.ScorePerItem = GameLevelList[level].ScorePerItem;
                    player.Level.LevelSpeed = GameLevelList[level].LevelSpeed;
                    player.Level.LevelTargetScore = GameLevelList[level].LevelTargetScore;
                    player.Level.LevelTargetTime = GameLevelList[level].LevelTargetTime;
                    if(player.Level.LevelText != null)
                    {
                        player.Level.LevelText.Value = player.Level.LevelNumber.ToString();
                    }

                    // the level starts now, on the play screen
                    if (GameScreenManager.CurrentScreen is PlayGameScreen playScreen)
                    {
                        playScreen.LevelNumber = player.Level.LevelNumber;
                        playScreen.LevelStartTime = DateTime.Now;
                    }
                }
            }
        }

        /// <summary>
        /// Moves the player to the next level when the target score of the current level is reached
        /// </summary>
        /// <param name="player">Player to check</param>
        public static void CheckLevelComplete(GamePlayer player)
        {
            // A target score of 0 means the level is not ended by score. Reaching the target moves
            // on; on the last level nothing changes.
            if (player.Level != null && player.Level.LevelTargetScore != 0)
            {
                if (player.Score.Value >= player.Level.LevelTargetScore)
                {
                    IncreaseLevel(player);
                }
            }
        }
    }
}
