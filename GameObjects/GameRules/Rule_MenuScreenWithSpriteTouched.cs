/*
 * Lets the player return to a menu screen by touching a sprite. Each constructor registers the
 * sprite for drawing and as a touch box tagged with its GraphicName. Check looks for that name
 * among the player's pressed ids, and Action then sets GameScreenManager.NextScreen to the stored
 * screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using GameObjects.GamePlayers;
using GameObjects.GamePlayers.GamePad;
using GameObjects.GameScreens;
using GameObjects.GameItems;

namespace GameObjects.GameRules
{
	public class Rule_MenuScreenWithSpriteTouched : GameRule
	{
		private GamePlayer _player;
		private List<string> acceptedInput;
		private GameSprite menuSprite;
		private GameScreen _menuScreen;

		public GamePlayer Player
		{
			get
			{
				return _player;
			}
		}

		/// <summary>
		/// Initializes a new instance of the Rule_MenuScreenWithSpriteTouched Class.
		/// </summary>
		public Rule_MenuScreenWithSpriteTouched( GamePlayer player, GameSprite sprite, GameScreen screen )
			:
			base( "Rule_MenuScreenWithSpriteTouched", "Allows game to Return to MenuScreen when sprite touched" )
		{
			_player = player;
			menuSprite = sprite;
			_menuScreen = screen;

			SpriteBatchActions.AddScreenGraphics ( sprite );

			// The touch box id is the sprite's GraphicName, the same string Check later searches
			// the pressed ids for.
			GamePlayerTouchBoxes.AddToTouchBoxWithId( sprite,
								new List<string> { sprite.GraphicName } );
		}

		/// <summary>
		/// Initializes a new instance of the Rule_MenuScreenWithSpriteTouched Class.
		/// </summary>
		/// <param name="screen">The screen to move to after the sprite has been touched.</param>
		public Rule_MenuScreenWithSpriteTouched( GameSprite sprite, GameScreen screen )
			:
			base( "Rule_StartWithSpriteTouched", "Allows game to start when sprite touched" )
		{
			// Without a player argument, the first entry of SharedValues.Players is watched.
			_player = SharedValues.Players[0];
			menuSprite = sprite;
			_menuScreen = screen;

			SpriteBatchActions.AddScreenGraphics ( sprite );

			GamePlayerTouchBoxes.AddToTouchBoxWithId( sprite,
								new List<string> { sprite.GraphicName } );
		}

		public Rule_MenuScreenWithSpriteTouched( GameSprite sprite )
			:
			base( "Rule_StartWithSpriteTouched", "Allows game to start when sprite touched" )
		{
			_player = SharedValues.Players[0];
			menuSprite = sprite;
			// ReturnToScreen is read once, at construction, so a later change to it does not alter
			// where this rule sends the game.
			_menuScreen = GameScreenManager.ReturnToScreen;

			SpriteBatchActions.AddScreenGraphics ( sprite );

			GamePlayerTouchBoxes.AddToTouchBoxWithId( sprite,
								new List<string> { sprite.GraphicName } );
		}

		public override void Check ()
		{
			acceptedInput = new List<string>();
			CriteriaMatched = false;

			if ( _player.GamePad.GetPressedIds().Contains( menuSprite.GraphicName ) )
			{
				CriteriaMatched = true;
			}
		}

		public override void Action ()
		{
			if ( CriteriaMatched )
			{
				// Only the NextScreen request is set here; the actual switch is left to
				// GameScreenManager.
				GameScreenManager.NextScreen = _menuScreen;

				CriteriaMatched = false;
			}
		} //action
	} // Rule_MenuScreenWithSpriteTouched
}
