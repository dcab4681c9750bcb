using System;
using Microsoft.Xna.Framework;
using GameObjects.GamePlayers;
using GameObjects.GameGraphics;
using GameObjects.GameItems;
using GameObjects.GameItems.GameEntity;
using GameObjects.GameManager;
using GameObjects.GamePlayers.GamePad;
using GameObjects.GameScreens;
using GameObjects.GameItems.GameEntity.EntityBodies;
using GameObjects.GameItems.GameEntity.EntityComponents;
using GameObjects.GameItems.GameEntity.EntityOrientations;
using GameObjects.GameItems.GameEntity.EntitySenses;
using GameObjects.GameItems.GameEntity.EntityCommands;
using GameObjects.GameItems.GameEntity.EntitySenses.VisionCone.VisionBlockEntity;
using GameObjects.GameItems.GameEntity.EntitySenses.VisionCone.VisionSeenEntity;
using GameObjects.GameItems.GameEntity.EntitySenses.VisionCone.VisionConeEntity.VisionConeBucket;
using GameObjects.GameItems.GameEntity.EntitySenses.VisionCone.VisionConeEntity;
using GameObjects.GameItems.GameEntity.EntitySenses.VisionCone;
using GameObjects.GameItems.GameEntity.EntitySenses.HearingCircle;
using GameObjects.GameItems.GameEntity.EntitySenses.GameSmell;
using GameObjects.GameItems.GameEntity.EntityMemory;
using GameObjects.GameItems.GameEntity.EntityMemory.EntityKnowledge.EntityArea;
using GameObjects.GameItems.GameEntity.EntityMemory.EntityKnowledge.EntityKnowledgeRel.EntityAction;
using GameObjects.GameItems.GameEntity.EntityMemory.EntityKnowledge.EntityKnowledgeRel.EntityObject;
using GameObjects.GameItems.GameEntity.EntityMemory.EntityKnowledge.EntityKnowledgeRel.EntityObject.GameNavigation;
using GameObjects.GameItems.GameEntity.EntityMemory.EntityKnowledge.EntityObjective;
using GameObjects.GameItems.GameEntity.EntityMemory.EntityKnowledge.EntityObjective.Objectives;
using GameObjects.GameItems.GameEntity.EntityMemory.EntityKnowledge.EntityObjective.Objectives.Activities;
using GameObjects.GameItems.GameEntity.EntityMemory.EntityKnowledge.EntityObjective.Objectives.Activities.ActivityConditions;
using GameObjects.GameItems.GameEntity.EntityMemory.EntityKnowledge.EntityObjective.Objectives.ActionRules;
using GameObjects.GameItems.GameEntity.EntityMemory.EntityKnowledge.EntityRank;
using GameObjects.GameItems.GameEntity.EntityMemory.EntityKnowledge.EntityRank.MilitaryRanking;
using GameObjects.GameItems.GameEntity.EntityMemory.EntityKnowledge.EntitySkill;
using GameObjects.GameItems.GameEntity.EntityMemory.EntityKnowledge.EntityThinking;
using GameObjects.GameItems.GameEntity.EntityPhysics;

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
