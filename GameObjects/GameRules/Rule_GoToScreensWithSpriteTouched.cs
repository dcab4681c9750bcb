/*
 * Lets the player touch one of several button sprites to move to that button's screen. The
 * constructor registers each sprite as a touch box whose id is the sprite's GraphicName. Check
 * looks for those ids among the pressed ids and remembers the first button found. Action sets that
 * button's optional transition and its target screen.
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
	public class Rule_GoToScreensWithSpriteTouched : GameRule
	{
        List<string> acceptedInput;
        private List<GoToScreenButton> Buttons;

        /// <summary>
        /// The first button matched. It is never cleared in this class, so once set, Check stops
        /// matching and this instance fires only once.
        /// </summary>
        public GoToScreenButton clicked;

        /// <summary>
        /// Read on each call, so it follows whichever player is first in SharedValues.Players at
        /// that time.
        /// </summary>
        public GamePlayer Player
        {
            get
            {
                return SharedValues.Players[0];
            }
        }

        /// <summary>
        /// The caller's list itself is stored, not a copy. Each sprite's GraphicName becomes its
        /// touch-box id, which Check later looks for among the pressed ids.
        /// </summary>
        public Rule_GoToScreensWithSpriteTouched(ref List<GoToScreenButton> buttons)
            : base("Rule_GoToScreensWithSpriteTouched", "Allows game to Goto any Screen when one of a list of sprites touched")
        {
            Buttons = buttons;

            foreach(GoToScreenButton button in Buttons)
            {
                GameSprite s = button.Button;
                List<string> idList = new List<string>();
                idList.Add(button.Button.GraphicName);
                GamePlayerTouchBoxes.AddToTouchBoxWithId(s, idList);
            }
        }

        public override void Check()
        {
            acceptedInput = new List<string>();

			CriteriaMatched = false;

            List<string> buttonIds = Player.GamePad.GetPressedIds();

            foreach (GoToScreenButton button in Buttons)
            {
                if (clicked == null)
                {
                    if (buttonIds.Contains(button.Button.GraphicName))
                    {
                        CriteriaMatched = true;

                        clicked = button;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// When the chosen button has a transition, it is set as the current screen's out
        /// transition first. The button's screen is then assigned to NextScreen.
        /// </summary>
        public override void Action()
        {
			if (CriteriaMatched == true) {
                if (clicked.Transition != null)
                { // Setup Transition OUT of Screen
                    GameScreenManager.CurrentScreen.TransitionScreen = clicked.Transition;
                }

                GameScreenManager.NextScreen = clicked.Screen;

                CriteriaMatched = false;
            }
        }
	}
}
