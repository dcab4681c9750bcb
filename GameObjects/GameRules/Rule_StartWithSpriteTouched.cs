/*
 * Lets a touch on a sprite move the game to a chosen screen, optionally through a transition.
 * Every constructor adds the sprite to the screen graphics and registers a touch area under the
 * sprite's GraphicName. The same string is what Check looks for among the pad's pressed ids, so
 * the two must stay equal. Constructors with no player use SharedValues.Players[0], which must
 * exist at construction. Action applies the transition, if any, to the current screen before
 * naming the next screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GameObjects.GameGraphics;
using GameObjects.GamePlayers;
using GameObjects.GamePlayers.GamePad;
using GameObjects.GameScreens;
using GameObjects.GameScreens.ScreenTransitions;
using GameObjects.GameManager;

namespace GameObjects.GameRules
{
    public class Rule_StartWithSpriteTouched : GameRule
    {
        private GamePlayer _player;
        private List<string> acceptedInput;

        GameSprite startSprite;
        GameScreen _nextScreen;
        ScreenTransition _transition;



        public GamePlayer Player
        {
            get { return _player; }
        }

        public Rule_StartWithSpriteTouched(GamePlayer player, GameSprite sprite, GameScreen screen)
            : base("Rule_StartWithSpriteTouched", "Allows game to start when sprite touched")
        {
            this._player = player;
            this.startSprite = sprite;
            this._nextScreen = screen;

            SpriteBatchActions.AddScreenGraphics(sprite);
            // The id list holds only GraphicName, which is the id Check matches against.
            GamePlayerTouchBoxes.AddToTouchBoxWithId(sprite, new List<string>() { sprite.GraphicName });

        }

        /// <summary>
        /// Both branches draw the sprite; the flag only chooses how the touch area is registered.
        /// When addGraphics is false, the area is built from the name and sprite.Position by
        /// AddIDAsRectangle. When it is true, the area is registered the same way as in the other
        /// constructors.
        /// </summary>
        public Rule_StartWithSpriteTouched(GameSprite sprite, bool addGraphics, GameScreen screen)
            : base("Rule_StartWithSpriteTouched", "Allows game to start when sprite touched")
        {
            this._player = SharedValues.Players[0];
            this.startSprite = sprite;
            this._nextScreen = screen;

            if (addGraphics == false)
            {
                SpriteBatchActions.AddScreenGraphics(sprite);
                GamePlayerTouchBoxes.AddIDAsRectangle(sprite.GraphicName, sprite.Position);

            }
            else
            {
                SpriteBatchActions.AddScreenGraphics(sprite);
                GamePlayerTouchBoxes.AddToTouchBoxWithId(sprite, new List<string>() { sprite.GraphicName });
            }


        }

        public Rule_StartWithSpriteTouched(GameSprite sprite, GameScreen screen)
            : base("Rule_StartWithSpriteTouched", "Allows game to start when sprite touched")
        {
            this._player = SharedValues.Players[0];
            this.startSprite = sprite;
            this._nextScreen = screen;

            SpriteBatchActions.AddScreenGraphics(sprite);
            GamePlayerTouchBoxes.AddToTouchBoxWithId(sprite, new List<string>() { sprite.GraphicName });
        }

        public Rule_StartWithSpriteTouched(GamePlayer player, GameSprite sprite, GameScreen screen, ScreenTransition transition)
            : base("Rule_StartWithSpriteTouched", "Allows game to start when sprite touched")
        {
            this._player = player;
            this.startSprite = sprite;
            this._nextScreen = screen;
            this._transition = transition;
            SpriteBatchActions.AddScreenGraphics(sprite);
            GamePlayerTouchBoxes.AddToTouchBoxWithId(sprite, new List<string>() { sprite.GraphicName });

        }

        public Rule_StartWithSpriteTouched(GameSprite sprite, GameScreen screen, ScreenTransition transition)
            : base("Rule_StartWithSpriteTouched", "Allows game to start when sprite touched")
        {
            this._player = SharedValues.Players[0];
            this.startSprite = sprite;
            this._nextScreen = screen;
            this._transition = transition;
            SpriteBatchActions.AddScreenGraphics(sprite);
            GamePlayerTouchBoxes.AddToTouchBoxWithId(sprite, new List<string>() { sprite.GraphicName });
        }




        public override void Check()
        {
            // acceptedInput is rebuilt empty on every Check.
            acceptedInput = new List<string>();

            CriteriaMatched = false;
            // Returns with no match when the player or pad is null, so a rule without a player
            // never fires.
            if (_player != null && _player.GamePad != null)
            {
                if (_player.GamePad.GetPressedIds().Contains(startSprite.GraphicName))
                {
                    CriteriaMatched = true;
                }
            }
        }

        public override void Action()
        {
            switch (CriteriaMatched)
            {
                case true:

                    // With no transition, the current screen's TransitionScreen is left as it was.
                    // The transition is set before NextScreen so it is in place when the screen
                    // changes.
                    if (_transition != null)
                    {
                        GameScreenManager.CurrentScreen.TransitionScreen = _transition;
                    }
                    GameScreenManager.NextScreen = _nextScreen;
                    // Cleared so a second Action without a new matching Check does nothing.
                    CriteriaMatched = false;
                    break;

            }
        }
    }

}
