/*
 * Moves a game item's sprite one step per Action call according to the item's X and Y direction
 * and speed. Check arms the rule for any item implementing IMove2DDirectionItem. Action also needs
 * IGameSpriteItem to reach the sprite, computes each axis independently, and applies both in one
 * ModifyPosition call.
 */
using System;
using Microsoft.Xna.Framework;
using GameObjects.GamePlayers;
using GameObjects.GameGraphics;
using GameObjects.GameItems;
using GameObjects.GameManager;
using GameObjects.GamePlayers.GamePad;
using GameObjects.GameScreens;

namespace GameObjects.GameRules
{
	/// <summary>
	/// Rule that moves a GameItem's sprite by its direction and speed
	/// </summary>
	public class Rule_MoveGameItemByDirection : GameRule
	{
		private GameItem gameItem;

		public Rule_MoveGameItemByDirection( GameItem item ) :
			base( "Rule_MoveGameItemByDirection: " + item.Name,
				item.Name + " : Move a GameItem" )
		{
			gameItem = item;
		}

		public override void Check()
		{
			CriteriaMatched = false;

			if ( gameItem is IMove2DDirectionItem )
			{
				CriteriaMatched = true;
			}
		}

		public override void Action()
		{
			if ( CriteriaMatched )
			{
				if ( gameItem is IMove2DDirectionItem )
				{
					IMove2DDirectionItem moveItem = ( IMove2DDirectionItem )gameItem;

					if ( gameItem is IGameSpriteItem )
					{
						GameSprite sprite = ( ( IGameSpriteItem )gameItem ).MySprite;

						int spriteLeft = sprite.Position.X;
						int spriteTop = sprite.Position.Y;

						int newLeft = spriteLeft;
						int newTop = spriteTop;

						// Any direction other than INCREASE or DECREASE leaves that axis
						// unchanged; e.g. X at 100 with XSpeed 3 and DECREASE gives 97.
						switch ( moveItem.XDirection)
						{
							case MovingDirectionModifier.INCREASE:
								newLeft = spriteLeft + moveItem.XSpeed;
								break;

							case MovingDirectionModifier.DECREASE:
								newLeft = spriteLeft - moveItem.XSpeed;
								break;
						}

						switch ( moveItem.YDirection )
						{
							case MovingDirectionModifier.INCREASE:
								newTop = spriteTop + moveItem.YSpeed;
								break;

							case MovingDirectionModifier.DECREASE:
								newTop = spriteTop - moveItem.YSpeed;
								break;
						}

						sprite.ModifyPosition( newLeft, newTop );

					} //if

				} //if

				CriteriaMatched = false;

			} //if

		} // action

	} //Rule_MoveGameItemByDirection class
}
