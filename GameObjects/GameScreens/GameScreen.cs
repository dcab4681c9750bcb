using GameObjects.GameManagers;
using GameObjects.GameRules;
using GameObjects.GameGraphics;
using GameObjects.GameScreens.ScreenTransitions;

namespace GameObjects.GameScreens
{
    /// <summary>
    /// This is the screen that all screens types should inherit
    /// </summary>
    public abstract class GameScreen
    {
        /// <summary>
        /// The transition video to show when moving to or from this screen
        /// </summary>
        public ScreenTransition TransitionScreen;

        /// <summary>
        /// Ensure to call this call when closing this screen
        /// </summary>
        public abstract void Exit();

        /// <summary>
        /// Use this to call some initialize code for your screen when the screen is shown eg
        /// Clear screen graphics
        /// Clear any active rules
        /// Add backup sprites
        /// etc
        /// </summary>
        public abstract void Initialize();

        /// <summary>
        /// OPTIONAL - USE THIS TO DRAW ANY BACKGROUND GRAPHICS/ANIMATIONS/FONTS ETC
        /// </summary>
        public virtual void DrawScreen()
        {
            
        }

        /// <summary>
        /// Each frame runs in this order: before-update rules, drawing, after-update rules, then
        /// the input reset. The reset comes last so both rule passes see this frame's input.
        /// </summary>
        public virtual void Update()
        {
            // Check and Action before update rules
            GameRuleManager.CheckAllBeforeUpdateRules();
            // All before-update rules are checked before any of them acts. An action in this frame
            // can't change another rule's check in the same frame.
            GameRuleManager.ActionAllBeforeUpdateRules();

            // Draw the sprite batch on screen
            SpriteBatchActions.DrawSpriteBatch();

            // Check and Action after update rules
            GameRuleManager.CheckAllAfterUpdateRules();
            // After-update rules are checked against the state left once the sprite batch has been
            // drawn.
            GameRuleManager.ActionAllAfterUpdateRules();

            // Reset the game pad input - prevents double triggers of the back button
            GameManagers.GameManager.ResetGamePadInput();
        }

        /// <summary>
        /// OPTIONAL - USE THIS TO LOAD ANY NEW TEXTURES CONTENT FOR THIS SCREEN
        /// </summary>
        public abstract void LoadContent();
    }
}
