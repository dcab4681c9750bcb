/*
 * Rule that shows a level-complete box with the final score for five seconds, then removes the box
 * and returns to the screen manager's return screen. While the rule waits, only after-update rules
 * act.
 */
using System;
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using GameObjects.GamePlayers;
using GameObjects.GamePlayers.GamePad;
using GameObjects.GameRules;
using GameObjects.GameScreens;

using QuizGameFramework.GameManagers;
using QuizGameFramework.GameRules;

using TheMaskQuiz.GameLoaders;
using TheMaskQuiz.GameScreens;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace TheColourQuiz.GameRules
{
    public class Rule_LevelIsComplete : GameRule
    {
        private GamePlayer _player;
        public GamePlayer Player
        {
            get { return _player; }
        }

        /// <summary>
        /// The constructor overwrites this with a time five seconds ahead.
        /// </summary>
        public DateTime DisplayBoxTimeOut = DateTime.Now;

        /// <summary>
        /// Constructing the rule has side effects: temporary quiz rules are dropped, and the
        /// overlay is added and drawn at once.
        /// </summary>
        public Rule_LevelIsComplete(GamePlayer player)
            : base("Rule_LevelIsComplete-" + player.Name, "CheckLevelComplete for Player " + player.Name)
        {
            QuizGameManager.RemoveTemporaryRules();
            GameRuleManager.OnlyActionAfterUpdateRules = true; 
            
            DisplayBoxTimeOut = DateTime.Now.AddSeconds(5);

            _player = player;

            int totalScore = QuizGameManager.TotalScore;

            List<String> DisplayMessages = new List<string>();

            DisplayMessages.Add("Time Expired");
            DisplayMessages.Add("Score: " + totalScore);

            LevelCompleteOverlay.AddLevelCompleteOverlay(DisplayMessages);
        }

        public override void Check()
        {
            CriteriaMatched = false;
            // The rule matches on the first check at or after the timeout.
            if(DisplayBoxTimeOut <= DateTime.Now)
                CriteriaMatched = true;
        }

        public override void Action()
        {
            if (CriteriaMatched == true)
            {
                // The rule marks itself for removal and restores normal rule handling before it
                // changes the screen.
                RemoveMe = true;
                LevelCompleteOverlay.RemoveLevelCompleteOverlay();
                GameRuleManager.OnlyActionAfterUpdateRules = false;
                GameScreenManager.ChangeScreen(GameScreenManager.ReturnToScreen);                
                CriteriaMatched = false;
            }
        }
    }
}
