using System;
using System.Collections.Generic;
using System.Linq;
using GameObjects.GameManager;
using GameObjects.GamePlayers;
using GameObjects.GamePlayers.GamePad;
using GameObjects.GameScreens;
using GameObjects.GameItems;

namespace GameObjects.GameRules
{
	/// <summary>
	/// Returns to the menu screen when Back is pressed.
	/// </summary>
	public class Rule_MenuScreenWithBackButton : GameRule
	{
		private List<GamePadButton> acceptedInput;
		private GamePlayer _player;

		public GamePlayer Player
		{
			get
			{
				return _player;
			}
		}

		/// <summary>
		/// Initializes a new instance of the Rule_MenuScreenWithBackButton Class.
		/// </summary>
		/// <param name="player">The player whose Back button is watched.</param>
		public Rule_MenuScreenWithBackButton( GamePlayer player ) :
			base ( "Rule_MenuScreenWithBackButton", "Allows Return to Menu when Back Pressed" )
		{
			_player = player;
		}

		/// <summary>
		/// Initializes a new instance of the Rule_MenuScreenWithBackButton Class for the first player.
		/// </summary>
		public Rule_MenuScreenWithBackButton()
			:
			base( "Rule_MenuScreenWithBackButton", "Allows Return to Menu when Back Pressed" )
		{
			// The player is fixed at construction, so SharedValues.Players must already be filled
			// in.
			_player = SharedValues.Players[0];
		}

		public override void Check()
		{
			acceptedInput = new List<GamePadButton>();
			CriteriaMatched = false;

			// The player must have a GamePad. Check reads it without a null test.
			if ( _player.GamePad.GetPressed().Contains( GamePadButton.BACK ) )
			{
				acceptedInput.Add( GamePadButton.BACK );
				CriteriaMatched = true;
			}
		}

		public override void Action()
		{
			if ( CriteriaMatched )
			{
				CriteriaMatched = false;

				// Only sets NextScreen. No exit call or transition is started here.
				GameScreenManager.NextScreen = GameScreenManager.ReturnToScreen;
			}
		} //action
	}
}
