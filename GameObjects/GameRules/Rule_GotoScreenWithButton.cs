/*
 * Moves to one fixed screen when one chosen game pad button is pressed. The button counts whether
 * it appears among the pressed buttons or as a pressed id with the same name. When a transition
 * was supplied, Action also sets it on the current screen before assigning NextScreen.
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
using GameObjects.GameScreens.ScreenTransitions;

namespace GameObjects.GameRules
{
    public class Rule_GotoScreenWithButton : GameRule
	{
        private GamePlayer _player;
        private GameScreen _nextScreen;
        private GamePadButton _button;
        /// <summary>
        /// Stays null unless a transition constructor is used. In that case Action leaves the
        /// current screen's transition unchanged.
        /// </summary>
        private ScreenTransition _transition;

        public GamePlayer Player
        {
            get
            {
                return _player;
            }
        }

        public Rule_GotoScreenWithButton(GamePlayer player, GameScreen screen, GamePadButton button)
            : base("Rule_StartWithStartButton", "Allows game to start when StartButton pressed")
        {
            _player = player;
            _nextScreen = screen;
            _button = button;
        }

		/// <summary>
		/// Constructors without a player take SharedValues.Players[0] once, at construction, so
		/// that list must already hold a player.
		/// </summary>
		public Rule_GotoScreenWithButton(GameScreen screen, GamePadButton button)
			: base("Rule_StartWithStartButton", "Allows game to start when StartButton pressed")
		{
			_player = SharedValues.Players[0];
			_nextScreen = screen;
			_button = button;
		}

		public Rule_GotoScreenWithButton(GamePlayer player, GameScreen screen, GamePadButton button, ScreenTransition transition)
			: base("Rule_StartWithStartButton", "Allows game to start when StartButton pressed")
		{
			_player = player;
			_nextScreen = screen;
			_button = button;
            _transition = transition;
		}

		public Rule_GotoScreenWithButton(GameScreen screen, GamePadButton button, ScreenTransition transition)
			: base("Rule_StartWithStartButton", "Allows game to start when StartButton pressed")
		{
			_player = SharedValues.Players[0];
			_nextScreen = screen;
			_button = button;
            _transition = transition;
		}


        public override void Check()
        {
            CriteriaMatched = false;

            List<GamePadButton> pressed = _player.GamePad.GetPressed();
            List<string> buttonIds = _player.GamePad.GetPressedIds();

			// A match needs the button in the pressed buttons, or its enum name among the pressed
			// ids.
			if (pressed.Contains(_button) || buttonIds.Contains(_button.ToString()))
            {
                CriteriaMatched = true;
            }
        }

        public override void Action()
        {
			if (CriteriaMatched == true) {
                // The transition is set only when one was given, and always before NextScreen
                // changes. CriteriaMatched is then cleared, so the next switch needs a new
                // matching Check.
                if (_transition != null)
                {
                    GameScreenManager.CurrentScreen.TransitionScreen = _transition;    
                }

				GameScreenManager.NextScreen = _nextScreen;

                CriteriaMatched = false;
            }
        }
	}
}
