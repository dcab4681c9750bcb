/*
 * Moves the game to a chosen screen when the player's pad reports START among its pressed buttons.
 * The player is given, or else is SharedValues.Players[0] at construction. Check recomputes the
 * match each cycle, and Action only sets NextScreen, with no transition.
 */
using System;
using System.Linq;

using GameObjects.GamePlayers;
using GameObjects.GamePlayers.GamePad;
using GameObjects.GameScreens;
using GameObjects.GameManager;

namespace GameObjects.GameRules
{
    public class Rule_StartWithStartButton : GameRule
    {
        private GamePlayer _player;

        GameScreen _nextScreen;



        public GamePlayer Player
        {
            get { return _player; }
        }

        public Rule_StartWithStartButton(GamePlayer player, GameScreen screen)
            : base("Rule_StartWithStartButton", "Allows game to start when StartButton pressed")
        {
            this._player = player;
            this._nextScreen = screen;
        }

        public Rule_StartWithStartButton(GameScreen screen)
            : base("Rule_StartWithStartButton", "Allows game to start when StartButton pressed")
        {
            this._player = SharedValues.Players[0];
            this._nextScreen = screen;
        }



        public override void Check()
        {
            CriteriaMatched = false;
            // No null guard here: the player and its GamePad must be set before Check runs.
            if (_player.GamePad.GetPressed().Contains(GamePadButton.START))
            {
                CriteriaMatched = true;
            }
        }

        public override void Action()
        {
            switch (CriteriaMatched)
            {
                case true:


                    GameScreenManager.NextScreen = _nextScreen;
                    // Cleared so a repeated Action without a new matching Check does nothing.
                    CriteriaMatched = false;
                    break;

            }
        }
    }

}
