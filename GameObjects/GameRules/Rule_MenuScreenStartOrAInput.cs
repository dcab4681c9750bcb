using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using GameObjects.GamePlayers;
using GameObjects.GamePlayers.GamePad;
using GameObjects.GameScreens;
using GameObjects.GameScreens.ScreenTransitions;
using GameObjects.GameItems;

namespace GameObjects.GameRules
{
	/// <summary>
	/// Waits for Start or A before moving to the next screen.
	/// </summary>
	public class Rule_MenuScreenStartOrAInput : GameRule
	{
		private List<GamePadButton> acceptedInput;
		/// <summary>
		/// Always the first player. SharedValues.Players must hold at least one entry before Check
		/// runs.
		/// </summary>
		public GamePlayer Player
		{
			get
			{
				return SharedValues.Players[0];
			}
		}

		private GameScreen _nextScreen;
		private ScreenTransition _transition;

		/// <summary>
		/// Initializes a new instance of the Rule_MenuScreenStartOrAInput Class.
		/// </summary>
		/// <param name="nextScreen">
		/// the screen to move to after start or A has been pressed.</param>
		public Rule_MenuScreenStartOrAInput( GameScreen nextScreen ) :
			base ( "Rule_MenuScreenStartOrAInput", "Waits for Start or A before moving to next screen" )
		{
			_nextScreen = nextScreen;
		}

		/// <summary>
		/// Initializes a new instance of the Rule_MenuScreenStartOrAInput Class.
		/// </summary>
		/// <param name="nextScreen">
		/// the screen to move to after start or A has been pressed.</param>
		/// <param name="transition">
		/// the transition to use when moving to next screen</param>
		public Rule_MenuScreenStartOrAInput( GameScreen nextScreen, ScreenTransition transition ) :
			base ( "Rule_MenuScreenStartOrAInput", "Waits for Start or A before moving to next screen" )
		{
			_nextScreen = nextScreen;
			_transition = transition;
		}

		/// <summary>
		/// Rebuilt on every Check, so it only ever holds buttons from the current frame.
		/// </summary>
		public override void Check()
		{
			acceptedInput = new List<GamePadButton>();
			CriteriaMatched = false;

			// With no game pad the rule never matches.
			if ( Player.GamePad != null )
			{
				List<GamePadButton> pressed = Player.GamePad.GetPressed();

				if ( pressed.Contains( GamePadButton.START ) )
				{
					acceptedInput.Add( GamePadButton.START );
					CriteriaMatched = true;
				}

				if ( pressed.Contains( GamePadButton.A ) )
				{
					acceptedInput.Add( GamePadButton.START );
					CriteriaMatched = true;
				}
			}

		}

		public override void Action()
		{
			if ( CriteriaMatched )
			{
				if ( _transition != null )
				{
					// Set before Exit so the transition is already on the screen when it leaves.
					// With no transition, the screen keeps its own setting.
					GameScreenManager.CurrentScreen.TransitionScreen = _transition;
				}

				GameScreenManager.Exit();

				CriteriaMatched = false;

				acceptedInput.Remove( GamePadButton.START );

			} //if
		}
	}
}
