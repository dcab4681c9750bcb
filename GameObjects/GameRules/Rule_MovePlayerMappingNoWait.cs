/*
 * Changes the player's move at any time, without waiting for the current animation, from two
 * sources. The first is pad or touch input matched against MoveButtonMappingNoWait; the second is
 * sprite position limits in MovePositionMappingNoWait. Check arms the rule when a button mapping
 * matches, or as soon as the current move matches any position mapping. Action tries the position
 * mappings first and falls back to button mappings, applying at most one through SetNewMove.
 * SetNewMove starts the animation, adds energy and links two-man moves.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using GameObjects.GamePlayers;
using GameObjects.GameGraphics;
using GameObjects.GameItems;
using GameObjects.GameManager;
using GameObjects.GamePlayers.GamePad;
using GameObjects.GameMoves;
using GameObjects.GameMoveRules;

namespace GameObjects.GameRules
{
	/// <summary>
	/// Changes the player's move from pressed buttons or sprite position without waiting for the current animation.
	/// </summary>
	public class Rule_MovePlayerMappingNoWait : GameRule
	{
		List<string> acceptedInput1;
		List<GamePadButton> acceptedInput2;
		private GamePlayer _player;

		public GamePlayer Player
		{
			get
			{
				return _player;
			}
		}

		private List<GameSprite> OtherPlayerSprites = new List<GameSprite>();

		public Rule_MovePlayerMappingNoWait( ref GamePlayer player ) :
			base( "Move Sprite-" + player.Name,
					"From Touch for player " + player.Name )
		{
			_player = player;
		}

		public Rule_MovePlayerMappingNoWait( GamePlayer player ) :
			base( "Move Sprite-" + player.Name,
					"From Touch for player " + player.Name )
		{
			_player = player;
		}

		public void AddExtraPlayerCollision( ref GameSprite extraSprite )
		{
			OtherPlayerSprites.Add ( extraSprite );
		}

		public override void Check()
		{
			acceptedInput1 = new List<string>();
			acceptedInput2 = new List<GamePadButton>();
			CriteriaMatched = false;

			int numberOfInputs = 0;

			if ( _player.GamePad != null )
			{
				acceptedInput1 = _player.GamePad.GetPressedIds();
				acceptedInput2 = _player.GamePad.GetPressed();

				// Both kinds of input count toward numberOfInputs, so onlyRequiredButtonsPressed
				// needs exactly one pressed item in total.
				numberOfInputs = acceptedInput1.Count + acceptedInput2.Count;

				if ( ( acceptedInput1 != null && acceptedInput1.Count > 0 ) || ( acceptedInput2 != null && acceptedInput2.Count > 0 ) )
				{
					foreach ( MoveButtonMapping moveButton in Player.PlayerAnimation.MoveButtonMappingNoWait )
					{
							if ( acceptedInput2.Contains( moveButton.Button ) || acceptedInput1.Contains( moveButton.Button.ToString() ) )
							{
								// Move names match by substring, so a CurrentMove of "Walk" also
								// matches a current move named "WalkLeft".
								if ( Player.PlayerAnimation.MyCurrentMove != null && Player.PlayerAnimation.MyCurrentMove.MoveName.Contains( moveButton.CurrentMove ) )
								{
									foreach ( AMove move in Player.PlayerAnimation.MovesPossibleList )
									{
										if ( move.MoveName.Contains( moveButton.NewMove ) )
										{
											if ( !moveButton.onlyRequiredButtonsPressed ||
													 ( moveButton.onlyRequiredButtonsPressed && numberOfInputs == 1 ) )
											{
												CriteriaMatched = true;
											} //if
										} //if
									} //foreach
								} //if
							} //if
					} //foreach
				} //if
			} //if

			// A position mapping arms the rule on the move name alone, with no input. Its limits
			// are only tested in Action, so Check can pass while Action changes nothing.
			foreach ( MovePositionMapping moveRule in Player.PlayerAnimation.MovePositionMappingNoWait )
			{
				if ( Player.PlayerAnimation.MyCurrentMove != null && Player.PlayerAnimation.MyCurrentMove.MoveName.Contains( moveRule.CurrentMove ) )
				{
					CriteriaMatched = true;
					return;
				} //if
			} //foreach
		} //check()

		//set new move based on mapping
		public void SetNewMove( string newMove, int? newMoveStage )
		{
			Player.PlayerAnimation.MyCurrentMove = Player.PlayerAnimation.GetMoveByName( newMove );
			// A null stage means stage 0.
			Player.PlayerAnimation.MyCurrentMoveStage = newMoveStage != null ? ( int )newMoveStage : 0;//use either the reset to move stage or current

			// A stage of -1 picks the first animation here, while MyCurrentMoveStage itself keeps
			// -1.
			Player.PlayerAnimation.myCurrentAnimation = Player.PlayerAnimation.MyCurrentMove.MoveStages[
				Player.PlayerAnimation.MyCurrentMoveStage != -1 ?
					Player.PlayerAnimation.MyCurrentMoveStage :
					0 ].StageAnimation;

			Player.PlayerAnimation.myCurrentAnimation.StartAnimation();

			if ( Player.EnergyBar != null )
			{
				Player.Energy += Player.PlayerAnimation.MyCurrentMove.DamagePercent;
			}

			//this is for two man moves only
			if ( Player.PlayerAnimation.MyCurrentMove.GetType() == typeof( ATwoManMove ) &&
				( ( ATwoManMove )Player.PlayerAnimation.MyCurrentMove ).LinkedManMoveName != null )
			{
				// Forced only when the target is not already in the linked move, and the target is
				// then locked; a move without a link unlocks the target instead.
				if ( Player.TargetPlayer != null &&
					Player.TargetPlayer.PlayerAnimation.MyCurrentMove !=
					Player.TargetPlayer.PlayerAnimation.GetMoveByName( ( ( ATwoManMove )Player.PlayerAnimation.MyCurrentMove ).LinkedManMoveName ) )
				{
					Player.TargetPlayer.PlayerAnimation.MyCurrentMove =
							Player.TargetPlayer.PlayerAnimation.GetMoveByName( ( ( ATwoManMove )Player.PlayerAnimation.MyCurrentMove ).LinkedManMoveName );

					Player.TargetPlayer.PlayerAnimation.myCurrentAnimation =
						Player.TargetPlayer.PlayerAnimation.MyCurrentMove.MoveStages[ 0 ].StageAnimation;

					Player.TargetPlayer.PlayerAnimation.myCurrentAnimation.StartAnimation();

					if ( Player.TargetPlayer.EnergyBar != null )
					{
						Player.TargetPlayer.Energy += Player.TargetPlayer.PlayerAnimation.MyCurrentMove.DamagePercent;
					}

					Player.TargetPlayer.PlayerAnimation.MyAnimationLocked = true;
				} //if
			}
			else
			{
				if ( Player.TargetPlayer != null )
				{
					Player.TargetPlayer.PlayerAnimation.MyAnimationLocked = false;
				} //if
			} //if
		} //SetNewMove

		//change move on button
		public override void Action()
		{
			if ( CriteriaMatched )
			{
				// This relies on the lists that Check filled, so Check has to run before Action.
				int numberOfInputs = acceptedInput1.Count + acceptedInput2.Count;
				bool moveChanged = false;

				//if no button, change move to the one associated with current
				foreach ( MovePositionMapping move in Player.PlayerAnimation.MovePositionMappingNoWait )
				{
					if ( Player.PlayerAnimation.MyCurrentMove.MoveName.Contains( move.CurrentMove ) )
					{
						// Any one limit is enough; e.g. with MaxX 800, a sprite at Left 760 with
						// Width 50 reaches 810 and switches. MinY and MaxY compare the sprite's
						// Bottom edge, MinX its Left.
						if ( ( move.MinX != null &&
								Player.PlayerGameSprite.MySprite.Position.Left <= move.MinX ) ||
							( move.MaxX != null &&
								Player.PlayerGameSprite.MySprite.Position.Left + Player.PlayerGameSprite.MySprite.Position.Width >= move.MaxX ) ||
							( move.MinY != null &&
								Player.PlayerGameSprite.MySprite.Position.Bottom <= move.MinY ) ||
							( move.MaxY != null &&
								Player.PlayerGameSprite.MySprite.Position.Bottom >= move.MaxY )
						)
						{
							SetNewMove( move.NewMove, move.NewMoveStage );

							//move the player by the mapping's offset while moving to this move
							if ( move.MovePlayer != null )
							{
								// The offset is cast to int, which truncates toward zero; e.g.
								// (2.7, -1.2) moves the sprite by (2, -1).
								Player.PlayerGameSprite.MySprite.ModifyPosition( Player.PlayerGameSprite.MySprite.Position.X +
										( int )move.MovePlayer.Value.X,
										Player.PlayerGameSprite.MySprite.Position.Y +
										( int )move.MovePlayer.Value.Y );
							} //if

							moveChanged = true; //only take first match
							break;
						} //if
					} //if
				} //foreach

				// Button mappings are tried only when no position mapping fired, so position
				// limits take priority.
				if ( !moveChanged )
				{
					foreach ( MoveButtonMapping moveButton in Player.PlayerAnimation.MoveButtonMappingNoWait )
					{
						if ( acceptedInput1.Contains( moveButton.Button.ToString() ) || acceptedInput2.Contains( moveButton.Button ) )
						{
							// Some possible move's name must contain NewMove, while SetNewMove
							// then looks the move up by the exact NewMove name.
							if ( Player.PlayerAnimation.MyCurrentMove.MoveName.Contains( moveButton.CurrentMove ) &&
								Player.PlayerAnimation.MovesPossibleList.Exists( move => move.MoveName.Contains( moveButton.NewMove ) ) )
							{
								if ( !moveButton.onlyRequiredButtonsPressed ||
												( moveButton.onlyRequiredButtonsPressed && numberOfInputs == 1 ) )
								{
									SetNewMove( moveButton.NewMove, moveButton.NewMoveStage );

									break; //only take first match
								} //if
							} //if
						} //if
					} //foreach
				} //if

				//clear out non-finished move
				acceptedInput2 = new List<GamePadButton>();
				acceptedInput1 = new List<string>();

				CriteriaMatched = false;
			} //if
		} //action()
	}
}
