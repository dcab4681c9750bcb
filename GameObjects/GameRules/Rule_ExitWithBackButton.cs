/*
 * Ends the game when the player's game pad reports the BACK button among its pressed buttons.
 * Check reads the input and Action calls GameScreenManager.Exit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using GameObjects.GamePlayers.GamePad;
using GameObjects.GameItems;
using GameObjects.GameGraphics;
using GameObjects.GameScreens;
using GameObjects.GameSounds;
using GameObjects.GameManager;
using GameObjects.GamePlayers;

namespace GameObjects.GameRules
{
    public class Rule_ExitWithBackButton : GameRule
	{
        private GamePlayer _player;
        List<GamePadButton> acceptedInput;

        public GamePlayer Player
        {
            get
            {
                return _player;
            }
        }

        public Rule_ExitWithBackButton(ref GamePlayer player)
            : base("Rule_ExitWithBackButton", "Allows Exit when Back Pressed")
        {
            _player = player;
        }

        public Rule_ExitWithBackButton(GamePlayer player)
            : base("Rule_ExitWithBackButton", "Allows Exit when Back Pressed")
        {
            _player = player;
        }

        /// <summary>
        /// Takes the first shared player once, at construction, so SharedValues.Players must
        /// already hold one.
        /// </summary>
        public Rule_ExitWithBackButton()
            : base("Rule_ExitWithBackButton", "Allows Exit when Back Pressed")
        {
            _player = SharedValues.Players[0];
        }

        public override void Check()
        {
            CriteriaMatched = false;

			// With no player or no game pad, the rule never matches.
			if (_player != null && _player.GamePad != null)
			{
                acceptedInput = _player.GamePad.GetPressed();

                if (acceptedInput.Contains(GamePadButton.BACK))
                {
                    CriteriaMatched = true;
                }
            }
        }

        public override void Action()
        {
			if (CriteriaMatched == true) {
                // The flag is cleared before Exit is called.
                CriteriaMatched = false;
                GameScreenManager.Exit();
            }
        }
	}
}
