/*
 * A game rule that fires when the player's gamepad reports any pressed ids. Check sets
 * CriteriaMatched when at least one id is pressed. Action, run after Check, then clears the flag
 * and the accepted-input list.
 */
using System;
using System.Collections.Generic;
using GameObjects.GameRules;
using GameObjects.GamePlayers;

namespace BlocksGameFramework.GameRules
{
    public class Rule_PlayerTouchInput : GameRule
    {
        private GamePlayer _player;
        public GamePlayer Player
        {
            get { return this._player; }
        }
        private List<string> acceptedInput;
        public Rule_PlayerTouchInput(GamePlayer player)
            : base("Player Touch Input Rule-" + player.Name, "Movement Rules for player " + player.Name)
        {
            this._player = player;
        }
        public override void Check()
        {
            // A new list is created on every Check, so Action relies on Check having run first.
            this.acceptedInput = new List<string>();
	        this.CriteriaMatched = false;
	        if (this._player.GamePad.GetPressedIds().Count > 0)
	        {
		        this.CriteriaMatched = true;
	        }
        }
        public override void Action()
        {
            if (this.CriteriaMatched == true) 
            {
                this.acceptedInput.Clear();
                this.CriteriaMatched = false;
            }
        }
    }
}
