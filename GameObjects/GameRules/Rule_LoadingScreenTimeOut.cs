/*
 * Moves to a given screen once a number of seconds has passed. The clock starts on the first Check
 * rather than at construction, and Action then sets GameScreenManager.NextScreen.
 */
using System;
using GameObjects.GameScreens;
namespace GameObjects.GameRules
{
    public class Rule_LoadingScreenTimeOut : GameRule
    {

        private GameScreen _nextScreen;
        private DateTime? timeOut;
        /// <summary>
        /// Read as seconds by AddSeconds; the constructor always replaces this default.
        /// </summary>
        private int timeLength = 2000;

        public Rule_LoadingScreenTimeOut(GameScreen nextScreen, int seconds) : base("Rule_LoadingScreenTimeOut", "Sets timeout before moving to next screen")
        {
            _nextScreen = nextScreen;
            timeLength = seconds;
        }

        public override void Check()
        {
            CriteriaMatched = false;
            if (!timeOut.HasValue)
            {
                timeOut = DateTime.Now.AddSeconds(timeLength);
            }
            // Once the time is reached, every later Check matches again, because timeOut is never
            // cleared.
            if (DateTime.Now >= timeOut)
            {
                CriteriaMatched = true;
            }
        }
        public override void Action()
        {
            if (CriteriaMatched == true)
            {
                GameScreenManager.NextScreen = _nextScreen;
                CriteriaMatched = false;
            }
        }

    }
}
