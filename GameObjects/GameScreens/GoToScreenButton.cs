using GameObjects.GameGraphics;
using GameObjects.GameRules;
using GameObjects.GameScreens.ScreenTransitions;

namespace GameObjects.GameScreens
{
    /// <summary>
    /// Class to use as go to a screen option. e.g highscore click goes to the high score screen
    /// </summary>
    public class GoToScreenButton
    {
        /// <summary>
        /// The sprite to use - (Will make a touch rule with the sprite so click sent to user)
        /// </summary>
        public GameSprite Button;
        /// <summary>
        /// The screen to go to when the button is pressed
        /// </summary>
        public GameScreen Screen;

        /// <summary>
        /// Optional property. Playes a video when switching screens.
        /// </summary>
        public ScreenTransition Transition;

        /// <summary>
        /// The touch rule is registered at construction. Screen Initialize methods call
        /// RemoveAllRules, so a button made before its screen initializes loses this rule.
        /// </summary>
        public GoToScreenButton(GameSprite sprite, GameScreen screen)
        {
            Button = sprite;
            Screen = screen;
            GameRuleManager.AddBeforeUpdateRule(new Rule_GoToScreenWithSpriteTouched(Button, Screen));
        }

        /// <summary>
        /// Same as above. The transition is passed on to the rule as well.
        /// </summary>
        public GoToScreenButton(GameSprite sprite, GameScreen screen, ScreenTransition transition)
        {
            Button = sprite;
            Screen = screen;
            Transition = transition;
            GameRuleManager.AddBeforeUpdateRule(new Rule_GoToScreenWithSpriteTouched(Button, Screen, Transition));
        }
    }
}
