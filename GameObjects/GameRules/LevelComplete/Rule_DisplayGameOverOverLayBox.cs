/*
 * The five-second timer starts in the constructor, at the same moment the overlay is added. Check
 * sets the match flag once the clock passes that deadline. Action then removes the overlay, flags
 * the rule for removal and switches to GameScreenManager.ReturnToScreen. Check clears the flag at
 * its start, so each Action follows a Check in the same cycle.
 */
using System;
using System.Collections.Generic;

using GameObjects.GameManager;
using GameObjects.GameScreens;
using GameObjects.GameLevels;


using Microsoft.Xna.Framework;





namespace GameObjects.GameRules.LevelComplete
{
    /// <summary>
    /// This class shows a game over overlay box and returns the game
    /// to the return screen after a set number of seconds being displayed.
    /// </summary>
    public class Rule_DisplayGameOverOverLayBox : GameRule
    {

        /// <summary>
        /// This initial value is overwritten by every constructor, so the deadline is counted from
        /// construction, not from the first Check.
        /// </summary>
        public DateTime DisplayBoxTimeOut = DateTime.Now;

        #region "Constructor"
        public Rule_DisplayGameOverOverLayBox()
            : base("Rule_DisplayGameOverOverLayBox", "OverLayBox Display")
        {
            DisplayBoxTimeOut = DateTime.Now.AddSeconds(5.0);
            // The default overlay shows "Game Over!!" as white text on a navy box.
            OverLayBox.AddOverlay(new List<string>() { "Game Over!!" }, Color.Navy, Color.White);
        }


        public Rule_DisplayGameOverOverLayBox(List<string> displayText, Color boxColour, Color textColour)
            : base("Rule GameOver", "Game is Over")
        {
            DisplayBoxTimeOut = DateTime.Now.AddSeconds(5.0);
            OverLayBox.AddOverlay(displayText, boxColour, textColour);
        }

        public Rule_DisplayGameOverOverLayBox(List<string> displayText)
            : base("Rule GameOver", "Game is Over")
        {
            DisplayBoxTimeOut = DateTime.Now.AddSeconds(5.0);
            OverLayBox.AddOverlay(displayText);
        }
        #endregion



        public override void Check()
        {


            CriteriaMatched = false;

            // Uses <=, so a Check made exactly at the deadline already matches.
            if (DisplayBoxTimeOut <= DateTime.Now)
            {

                CriteriaMatched = true;
            }

        }

        

        public override void Action()
        {
            switch (CriteriaMatched)
            {
                case true:
                    // Flags the rule for removal and clears the flag below, so one expiry leads to
                    // one overlay removal and one screen change.
                    RemoveMe = true;

                    OverLayBox.RemoveOverlay();
                    GameScreenManager.ChangeScreen(GameScreenManager.ReturnToScreen);

                    CriteriaMatched = false;
                    break;

            }
        }
    }
}
