/*
 * Switches to a chosen screen when the player touches or presses a given sprite. Each constructor
 * stores the player, the sprite, the target screen and an optional transition. It then registers
 * the sprite for drawing and as a touch box whose id is the sprite's GraphicName. Check looks for
 * that GraphicName among the player's pressed ids, and Action, which runs after Check, hands the
 * screen and any transition to GameScreenManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameObjects.GameGraphics;
using GameObjects.GamePlayers;
using GameObjects.GamePlayers.GamePad;
using GameObjects.GameManager;
using GameObjects.GameScreens;
using GameObjects.GameScreens.ScreenTransitions;
namespace GameObjects.GameRules
{
    public class Rule_GoToScreenWithSpriteTouched : GameRule
    {
        /// <summary>
        /// Player whose GamePad is polled in Check. The constructors without a player argument take
        /// SharedValues.Players[0], so that slot must be filled before one of them runs.
        /// </summary>
        private GamePlayer _player;
        public GamePlayer Player { get { return _player; } }
        private List<String> acceptedInput;
        private GameSprite touchSprite;
        private GameScreen _newScreen;
        private ScreenTransition _transition;

        public Rule_GoToScreenWithSpriteTouched(GamePlayer player, GameSprite sprite,GameScreen screen):base("Rule_GoToScreenWithSpriteTouched", "Allows game to Goto any Screen when sprite touched") 
        {
            _player = player;
            touchSprite = sprite;
            _newScreen = screen;

            SpriteBatchActions.AddScreenGraphics(sprite);
            // The touch box id list holds only GraphicName, the same string Check searches for, so
            // the sprite's name is what links a touch to this rule.
            GamePlayerTouchBoxes.AddToTouchBoxWithId(sprite, new List<string> { sprite.GraphicName });
        }

        public Rule_GoToScreenWithSpriteTouched(GameSprite sprite, GameScreen screen)
            : base("Rule_GoToScreenWithSpriteTouched", "Allows game to Goto any Screen when sprite touched")
        {
            _player = SharedValues.Players[0];
            touchSprite = sprite;
            _newScreen = screen;

            SpriteBatchActions.AddScreenGraphics(sprite);
            GamePlayerTouchBoxes.AddToTouchBoxWithId(sprite, new List<string> { sprite.GraphicName });
        }

        public Rule_GoToScreenWithSpriteTouched(GamePlayer player, GameSprite sprite, GameScreen screen, ScreenTransition transition)
            : base("Rule_GoToScreenWithSpriteTouched", "Allows game to Goto any Screen when sprite touched")
        {
            _player = player;
            touchSprite = sprite;
            _newScreen = screen;
            _transition = transition;
            SpriteBatchActions.AddScreenGraphics(sprite);
            GamePlayerTouchBoxes.AddToTouchBoxWithId(sprite, new List<string> { sprite.GraphicName });
        }

        public Rule_GoToScreenWithSpriteTouched(GameSprite sprite, GameScreen screen, ScreenTransition transition)
            : base("Rule_GoToScreenWithSpriteTouched", "Allows game to Goto any Screen when sprite touched")
        {
            _player = SharedValues.Players[0];
            touchSprite = sprite;
            _newScreen = screen;
            _transition = transition;

            SpriteBatchActions.AddScreenGraphics(sprite);
            GamePlayerTouchBoxes.AddToTouchBoxWithId(sprite, new List<string> { sprite.GraphicName });
        }

        public override void Check()
        {
            acceptedInput = new List<string>();
            CriteriaMatched = false;
            // Matching is exact string equality on GraphicName, so any pressed id equal to that
            // name triggers the rule, whichever sprite it came from.
            if (_player.GamePad.GetPressedIds().Contains(touchSprite.GraphicName))
            {
                CriteriaMatched = true; ;
            }
        }

        public override void Action()
        {
            if (CriteriaMatched == true)
            {
                // With no transition, the current screen's TransitionScreen is left as it is.
                if (_transition != null)
                {
                    GameScreenManager.CurrentScreen.TransitionScreen = _transition;
                }
                GameScreenManager.NextScreen = _newScreen;
                // Cleared here so the screen change is requested once per match; Check sets it
                // again only while the sprite is still reported as pressed.
                CriteriaMatched = false;
            }
        }
    }
}
