/*
 * Plays a screen transition animation as a game rule and, when it is given a target screen, swaps
 * screens at the animation's midpoint. Check arms the rule while the transition's action is ADD or
 * REMOVE. Action advances it. ADD plays the covering half. It then either hands over to the new
 * screen and plays the REMOVE half in a blocking loop, or stops at NONE when no screen was given.
 * A REMOVE set through the first constructor advances one update per Action call.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using GameObjects.GameManager;
using GameObjects.GameGraphics;
using GameObjects.GamePlayers;
using GameObjects.GamePlayers.GamePad;
using GameObjects.GameItems;
using GameObjects.GameScreens;
using GameObjects.GameScreens.ScreenTransitions;
using GameObjects.GameRules;

namespace GameObjects.GameRules
{
	/// <summary>
	/// Rule that manages Transition Animation from one Screen to another
	/// </summary>
	public class Rule_ManageScreenTransition : GameRule
	{
		/// <summary>
		/// Null when built through the first constructor, so the ADD phase then ends at NONE
		/// instead of switching screens.
		/// </summary>
		private GameScreen NextScreen;
		private ScreenTransition ScreenTransition;

		public Rule_ManageScreenTransition( ref ScreenTransition screenTransition, TransitionAction action ) :
			base( "Rule_ManageScreenTransition: " + screenTransition.Name,
				screenTransition.Name + " : Screen Transition manager" )
		{
			ScreenTransition = screenTransition;

			ScreenTransition.CurrentAction = action;

		}

		public Rule_ManageScreenTransition( ref GameScreen nextScreen, ref ScreenTransition screenTransition ) :
			base( "Rule_ManageScreenTransition: " + screenTransition.Name,
				screenTransition.Name + " : Screen Transition manager" )
		{
			ScreenTransition = screenTransition;

			ScreenTransition.CurrentAction =  TransitionAction.ADD;
			NextScreen =  nextScreen;

			//just get rid of all rules
			GameRuleManager.RemoveAllRules();

		}

		public override void Check()
		{
			CriteriaMatched = false;

			// With NONE the rule stays registered but idle until the action is set to ADD or
			// REMOVE again.
			if ( ScreenTransition.CurrentAction == TransitionAction.ADD ||
				ScreenTransition.CurrentAction == TransitionAction.REMOVE )
			{
				CriteriaMatched = true;
			}
		}

		public override void Action()
		{

			if ( CriteriaMatched )
			{
				switch ( ScreenTransition.CurrentAction )
				{
					case TransitionAction.ADD :
						if ( !ScreenTransition.isComplete )
						{
							ScreenTransition.Update();
						} //if

						if ( ScreenTransition.isComplete )
						{
							if ( NextScreen != null )
							{
								GameScreenManager.NextScreen = null;
								GameScreenManager.PreviousScreen = GameScreenManager.CurrentScreen;
								GameScreenManager.CurrentScreen = NextScreen;

								GameScreenManager.CurrentScreen.LoadContent();
								GameScreenManager.CurrentScreen.Initialize();
								// Repeated after initialization, Update and DrawScreen so the
								// transition sprites stay above whatever the new screen has just
								// added.
								ScreenTransition.PutSpritesOnTop();

								GameScreenManager.CurrentScreen.Update();

								ScreenTransition.PutSpritesOnTop();

								GameScreenManager.CurrentScreen.DrawScreen();

								ScreenTransition.PutSpritesOnTop();

								ScreenTransition.CurrentAction = TransitionAction.REMOVE;

								// Holds control until the reveal finishes: each pass updates the
								// transition, draws the sprite batch and ticks the game itself, so
								// frames keep rendering during the loop.
								while ( !ScreenTransition.isComplete )
								{
									ScreenTransition.Update();

									SpriteBatchActions.DrawSpriteBatch();

									SharedValues.Game.Tick();

								} // while
								ScreenTransition.isInitialized = false;
							}
							else
							{
								ScreenTransition.CurrentAction = TransitionAction.NONE;
							} //if
						} //if
						break;

					case TransitionAction.REMOVE :
						ScreenTransition.Update();
						if ( ScreenTransition.isComplete )
						{
							ScreenTransition.CurrentAction = TransitionAction.NONE;

						} //if
						break;

				} //switch

				CriteriaMatched = false;
			} //if
		}

	}
}
