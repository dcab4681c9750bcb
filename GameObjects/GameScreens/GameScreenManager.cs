using System;
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using GameObjects.GameRules;
using GameObjects.GamePlayers.GamePad;

namespace GameObjects.GameScreens
{
    /// <summary>
    /// Use to manage switching screens. 
    /// </summary>
    public static class GameScreenManager
    {
        public static DateTime lastDrawn = DateTime.Now;

        public static GameScreen CurrentScreen;
        public static GameScreen NextScreen;
        public static GameScreen PreviousScreen;

        public static GameScreen ReturnToScreen;

        /// <summary>
        /// Calls the exit method for the current screen
        /// </summary>
        public static void Exit()
        {
            // CurrentScreen must be set before Exit, DrawScreen or Update is called, otherwise
            // these throw NullReferenceException.
            CurrentScreen.Exit();
        }

        /// <summary>
        /// Draws the current screen
        /// </summary>
        public static void DrawScreen()
        {
            lastDrawn = DateTime.Now;
            CurrentScreen.DrawScreen();
        }

        public static void SetReturnToScreen(GameScreen screen)
        {
            ReturnToScreen = screen;
        }

        /// <summary>
        /// Call the updates method for the current screen
        /// </summary>
        public static void Update()
        {
            CurrentScreen.Update();
            // A screen may set NextScreen during its own Update. The switch then happens in the
            // same call, right after that update.
            if(NextScreen != null)
            {
                ChangeScreen(NextScreen);
            }
        }

        /// <summary>
        /// Use this method to change the screen to the next screen given
        /// </summary>
        /// <param name="screen">Screen to switch to</param>
        public static void ChangeScreen(GameScreen screen)
        {
            // With a transition, the first call only starts it and hands the switch to
            // Rule_ManageScreenTransition. Later calls return without doing anything while it
            // stays initialized.
            if(CurrentScreen.TransitionScreen != null)
            {
                // If the transition is not initialized then do so and add the rule to manage the transition
                if(CurrentScreen.TransitionScreen.isInitialized == false)
                {
                    // Remove all before update rules - Transition require their own before update rules
                    GameRuleManager.RemoveAllBeforeUpdateRules();
                    GameRuleManager.RemoveAllAfterUpdateRules();
                    // Cleared so Update does not call ChangeScreen again on every frame while the
                    // transition runs.
                    NextScreen = null;
                  
                    // Add the transition before update rule
                    CurrentScreen.TransitionScreen.Initialize();
                    GameRuleManager.AddBeforeUpdateRule(new Rule_ManageScreenTransition(ref screen, ref CurrentScreen.TransitionScreen));
                    CurrentScreen.TransitionScreen.isInitialized = true;
                }
                else
                {
                    return;
                }
            }
            else
            {
                // PlayGameScreen.Exit goes back to the screen recorded here.
                PreviousScreen = CurrentScreen;
                CurrentScreen = screen;
                NextScreen = null;
                // LoadContent runs before Initialize, and both run on every switch, not once per
                // screen.
                CurrentScreen.LoadContent();
                CurrentScreen.Initialize();
            }
        }
    }
}
