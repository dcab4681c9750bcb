/*
 * Toggles the 2D debug lines with the SPACE button. Check looks for SPACE among the pressed
 * buttons or pressed ids. While the lines are on and SPACE is absent, Check keeps adding them.
 * Action flips LinesVisible, removing or adding the lines to match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using GameObjects.GamePlayers.GamePad;
using GameObjects.GameItems;
using GameObjects.GameSounds;
using GameObjects.GameGraphics;
using GameObjects.GameScreens;
using GameObjects.GameManager;
using GameObjects.GamePlayers;

namespace GameObjects.GameRules
{
    public class Rule_GameDebugLines : GameRule
	{
        private GamePlayer _player;
        List<GamePadButton> acceptedInput;
        /// <summary>
        /// Starts false. Action flips it on each matched SPACE, and Check uses it to decide whether
        /// to keep adding the lines.
        /// </summary>
        public bool LinesVisible;

        public GamePlayer Player
        {
            get
            {
                return _player;
            }
        }

        public Rule_GameDebugLines(ref GamePlayer player)
            : base("Rule_GameDebugLines", "Allows Debug Lines to be turned on or off")
        {
            _player = player;
        }

        public Rule_GameDebugLines(GamePlayer player)
            : base("Rule_GameDebugLines", "Allows Debug Lines to be turned on or off")
        {
            _player = player;
        }

        public Rule_GameDebugLines()
            : base("Rule_GameDebugLines", "Allows Debug Lines to be turned on or off")
        {
            _player = SharedValues.Players[0];
        }

        public override void Check()
        {
            CriteriaMatched = false;

            acceptedInput = _player.GamePad.GetPressed();
            List<string> buttonIds = _player.GamePad.GetPressedIds();

            // SPACE counts whether it is reported as a button or as a pressed id equal to the
            // enum's name.
            if (acceptedInput.Contains(GamePadButton.SPACE) || buttonIds.Contains(GamePadButton.SPACE.ToString()))
            {
                CriteriaMatched = true;
            }
            else
            {
                // While no SPACE is seen and the lines are on, they are added again on every
                // Check.
                if (LinesVisible == true)
                {
                    GameDebugLines.Add2DDebugLines();
                }
            }
        }

        public override void Action()
        {
            if (CriteriaMatched == true) {
                if (LinesVisible == true) {
                    GameDebugLines.Remove2DDebugLines();
                    LinesVisible = false;
                }
                else
                {
                    LinesVisible = true;
                    GameDebugLines.Add2DDebugLines();
                }

                CriteriaMatched = false;
            }
        }
	}
}
