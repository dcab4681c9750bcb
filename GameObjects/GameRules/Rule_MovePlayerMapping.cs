/*
 * Turns the player's button and touch input into a new move, but only when no move is running or
 * the current animation has finished. Check walks MoveButtonMappings in order. It keeps the first
 * mapping whose new move is in MovesPossibleList, whose button is among the pressed buttons or
 * touch ids, and whose current move and stage fit. Action re-validates that mapping, starts the
 * new move's animation and adds its DamagePercent to Energy. For a linked two-man move, it also
 * forces the target player into the partner move.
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
	/// Changes the player's move from pressed buttons once the current animation has finished.
	/// </summary>
	public class Rule_MovePlayerMapping : GameRule
	{
		/// <summary>
		/// Touch ids pressed this frame, compared with each mapping's button name as a string.
		/// </summary>
		List<string> acceptedInput1;
		List<GamePadButton> acceptedInput2;
		private GamePlayer _player;
		/// <summary>
		/// Check only assigns this while it is null, and Action resets it to null after use.
		/// </summary>
		public MoveButtonMapping ChosenButtonMapping;

		public GamePlayer Player
		{
			get
			{
				return _player;
			}
		}

		private List<GameSprite> OtherPlayerSprites = new List<GameSprite>();

		public Rule_MovePlayerMapping( ref GamePlayer player ) :
			base( "Move Sprite-" + player.Name,
					"From Touch for player " + player.Name )
		{
			_player = player;
		}

		public Rule_MovePlayerMapping( GamePlayer player ) :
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

			if ( Player.PlayerAnimation.MyCurrentMove == null || Player.PlayerAnimation.myCurrentAnimation.Finished )
			{
				if ( _player.GamePad != null )
				{
					acceptedInput1 = _player.GamePad.GetPressedIds();
					acceptedInput2 = _player.GamePad.GetPressed();

					// Touch ids and pad buttons count together, so with onlyRequiredButtonsPressed
					// a mapping fires only when exactly one input of either kind is down.
					numberOfInputs = acceptedInput1.Count + acceptedInput2.Count;

					if ( ( acceptedInput1 != null && acceptedInput1.Count > 0 ) ||
							( acceptedInput2 != null && acceptedInput2.Count > 0 ) )
					{
						foreach ( MoveButtonMapping moveButton in Player.PlayerAnimation.MoveButtonMappings )
						{
							if ( Player.PlayerAnimation.MovesPossibleList.Contains(
							Player.PlayerAnimation.GetMoveByName( moveButton.NewMove ) ) )
							{
								if ( acceptedInput2.Contains( moveButton.Button ) || acceptedInput1.Contains( moveButton.Button.ToString() ) )
								{
									if ( Player.PlayerAnimation.MyCurrentMove == null || Player.PlayerAnimation.MyCurrentMove.MoveName == moveButton.CurrentMove )
									{
										// A mapping with a CurrentStage passes only when that
										// stage equals the player's current move stage; otherwise
										// this empty branch skips it.
										if( moveButton.CurrentStage != null &&
											( moveButton.CurrentStage == null || moveButton.CurrentStage != Player.PlayerAnimation.MyCurrentMoveStage )
											)
										{
										} //if
										else if ( !moveButton.onlyRequiredButtonsPressed || ( moveButton.onlyRequiredButtonsPressed && numberOfInputs == 1 ) )
										{
											if ( ChosenButtonMapping == null )
											{
												ChosenButtonMapping = moveButton;
												CriteriaMatched = true;
											}
										} //if
										// Stops at the first accepted mapping, so list order in
										// MoveButtonMappings decides between mappings that share a
										// button.
										if ( CriteriaMatched ) return; //only take one 3rd if
									} //if
								} //if
							} //if
						} //foreach
					} //if
				} //if
			} //if
		} //check()

		public override void Action()
		{
			if ( CriteriaMatched )
			{
				bool moveAllowed = true;

				if ( Player.PlayerAnimation.MyCurrentMove != null )
				{
					// The choice is checked again here: with a move running, a mismatch on move
					// name or required stage cancels the change, yet the input and chosen mapping
					// are still cleared below.
					if ( Player.PlayerAnimation.MyCurrentMove.MoveName != ChosenButtonMapping.CurrentMove ||
						( ChosenButtonMapping.CurrentStage != null &&
						ChosenButtonMapping.CurrentStage != Player.PlayerAnimation.MyCurrentMoveStage )
						)
					{
						moveAllowed = false;
					} //if
				} //if

				if ( moveAllowed )
				{
					Player.PlayerAnimation.MyCurrentMove = Player.PlayerAnimation.GetMoveByName( ChosenButtonMapping.NewMove );
					// A null NewMoveStage starts at stage 0; e.g. NewMoveStage 2 starts the third
					// entry of MoveStages.
					Player.PlayerAnimation.MyCurrentMoveStage = ChosenButtonMapping.NewMoveStage != null ? ( int )ChosenButtonMapping.NewMoveStage : 0;//use either the reset to move stage or current
					Player.PlayerAnimation.MyCurrentAnimation = Player.PlayerAnimation.MyCurrentMove.MoveStages[ Player.PlayerAnimation.MyCurrentMoveStage ].StageAnimation;

					Player.PlayerAnimation.MyCurrentAnimation.StartAnimation();

					if ( Player.EnergyBar != null )
					{
						Player.Energy += Player.PlayerAnimation.MyCurrentMove.DamagePercent;
					}

					// This is an exact type comparison, so a class derived from ATwoManMove is not
					// treated as linked here.
					if ( Player.PlayerAnimation.MyCurrentMove.GetType() == typeof( ATwoManMove ) &&
						( ( ATwoManMove )Player.PlayerAnimation.MyCurrentMove ).LinkedManMoveName != null )
					{
						// The target is forced into the linked move only if it is not already in
						// it, and is then locked; any other move unlocks the target instead.
						if ( Player.TargetPlayer != null &&
							Player.TargetPlayer.PlayerAnimation.MyCurrentMove !=
							Player.TargetPlayer.PlayerAnimation.GetMoveByName( ( ( ATwoManMove )Player.PlayerAnimation.MyCurrentMove ).LinkedManMoveName ) )
						{
							Player.TargetPlayer.PlayerAnimation.MyCurrentMove =
									Player.TargetPlayer.PlayerAnimation.GetMoveByName( ( ( ATwoManMove )Player.PlayerAnimation.MyCurrentMove ).LinkedManMoveName );

							Player.TargetPlayer.PlayerAnimation.MyCurrentAnimation =
								Player.TargetPlayer.PlayerAnimation.MyCurrentMove.MoveStages[ 0 ].StageAnimation;

							Player.TargetPlayer.PlayerAnimation.MyCurrentAnimation.StartAnimation();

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
				} //if

				//clear out non-finished move
				acceptedInput2 = new List<GamePadButton>();
				acceptedInput1 = new List<string>();

				CriteriaMatched = false;
				ChosenButtonMapping = null;
			} //if
		} //action()
	}
}
