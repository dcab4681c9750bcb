/*
 * Runs one update pass in a fixed order. First the before-update rules are checked and then
 * actioned, next the sprite batch is drawn, then the after-update rules are checked and actioned.
 * Gamepad input is cleared last, so every rule in the pass sees the same touch state.
 */
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using GameObjects.GameRules;

namespace GameObjects.GameManagers
{
    public abstract class GameManager
    {
        public static void Update()
        {

             GameRuleManager.CheckAllBeforeUpdateRules();
             GameRuleManager.ActionAllBeforeUpdateRules();

           SpriteBatchActions.DrawSpriteBatch();

            GameRuleManager.CheckAllAfterUpdateRules();
            GameRuleManager.ActionAllAfterUpdateRules();

            ResetGamePadInput();
         }
        /// <summary>
        /// Players without a gamepad are skipped. Touch locations are refreshed before the pressed
        /// lists and touch state are set to null, so the next pass starts with no pressed input
        /// left over.
        /// </summary>
        public static void ResetGamePadInput()
        {
            foreach (GameObjects.GamePlayers.GamePlayer item in SharedValues.Players)
            {
                if (item.GamePad == null)
                {
                    continue;
                }
                item.GamePad.UpdateTouchLocations();
                item.GamePad.CurrentlyPressed = null;
                item.GamePad.CurrentlyPressedIds = null;
                item.GamePad.currentTouchState = null;
                
            }
        }



    }
}
