/*
 * Shows a level-complete overlay with the level number and elapsed time for five seconds, then
 * removes the overlay and marks itself for removal. The first Check builds the overlay and starts
 * the timeout; later Checks only wait for the timeout to pass. Action tears everything down and
 * resets the display flag, so the rule can show its overlay again.
 */
using System;
using System.Collections.Generic;
using GameObjects.GameGraphics;
using GameObjects.GamePlayers;
using GameObjects.GameScreens;
using GameObjects.GameItems;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using GameObjects.GameManager;

namespace GameObjects.GameRules
{
    public class Rule_LevelIsComplete : GameRule
    {
        GamePlayer _player = null;
        public GamePlayer Player { get { return this._player; } }

        TimeSpan? LevelTook = null;
        int? LevelNumber = null;

        bool isDisplayed = false;

        public DateTime DisplayBoxTimeOut = DateTime.Now;

        public Rule_LevelIsComplete(GamePlayer player)
            : base("Rule_CheckLevelComplete-" + player.Name, "CheckLevelComplete for Player " + player.Name)
        { 
            this._player = player;
        }

        public Rule_LevelIsComplete()
            : base("Rule_CheckLevelComplete", "CheckLevelComplete for Player")
        {
            // Binds to the first shared player as it is at construction time.
            this._player = GameManager.SharedValues.Players[0];
        }

        public void SetLevelDetail()
        {
            if(GameScreenManager.CurrentScreen is PlayGameScreen)
            {
                PlayGameScreen playScreen = (PlayGameScreen)GameScreenManager.CurrentScreen;
                if (playScreen.LevelStartTime.HasValue)
                { 
                    // Elapsed time runs from the play screen's recorded start to the moment the
                    // overlay is built, not to the moment the level ended.
                    this.LevelTook = DateTime.Now - playScreen.LevelStartTime;
                }
                if (playScreen.LevelNumber.HasValue)
                { 
                    this.LevelNumber = playScreen.LevelNumber;
                }
            };
        }

        /// <summary>
        /// Always returns two lines, with empty strings where data is missing; a level number of 0
        /// or below gives no level line. The time uses unpadded components and drops hours, so 1
        /// min 5.042 s reads "Time: 1:5:42".
        /// </summary>
        public virtual List<String> GetLevelTextToDisplay()
        {
            String level = "";
            String remText = "";

            if (this.LevelNumber.HasValue)
            {
                if (this.LevelNumber.GetValueOrDefault() > 0)
                {
                    level = "Level " + this.LevelNumber.Value + " Complete";
                }
            };


            if (this.LevelTook.HasValue)
            {
                remText = "Time: " + this.LevelTook.Value.Minutes + ":" + this.LevelTook.Value.Seconds + ":" + this.LevelTook.Value.Milliseconds;
            }

            var sL = new List<string>();
            sL.Add(level);
            sL.Add(remText);

            return sL;
        }

        public virtual Boolean IsRecordTime()
        {
            return false;
        }

        public void AddOverlayBox()
        {
            // Resets RemoveMe and Active so the rule stays live while its overlay is shown. When
            // IsRecordTime is overridden to return true, an extra line is added and the text is
            // drawn in gold at 125, 270 instead of the standard overlay.
            this.RemoveMe = false;
            this.Active = true;

            this.DisplayBoxTimeOut = DateTime.Now.AddSeconds(5);

            this.SetLevelDetail();
            var levelText = this.GetLevelTextToDisplay();

            if (this.IsRecordTime())
            {
                levelText.Add("!! NEW RECORD !! ");
                OverLayBox.AddBox();
                OverLayBox.AddText(levelText, 125, 270, Color.Gold);
            }
            else
            {
                OverLayBox.AddOverlay(levelText);
            }

            GameGraphics.SpriteBatchActions.DrawSpriteBatch();
        }

        public override void Check()
        {
            this.CriteriaMatched = false;

            if(this.isDisplayed == false)
            {
                AddOverlayBox();
                this.isDisplayed = true;
            }

            if (DisplayBoxTimeOut <= DateTime.Now)
            {
                CriteriaMatched = true;
            }
        }

        public override void Action()
        {
            if (CriteriaMatched == true)
            {
                this.RemoveMe = true;
                this.isDisplayed = false;
                OverLayBox.RemoveOverlay();
                AdditionalActions();
                this.CriteriaMatched = false;
            }
        }

        public virtual void AdditionalActions()
        { }
    }
}
