using System;
using System.Collections.Generic;
using System.Linq;
using GameObjects.GameManager;
using GameObjects.GamePlayers;
using GameObjects.GamePlayers.GamePad;
using GameObjects.GameScreens;
using GameObjects.GameItems.GameEntity;
using GameObjects.GameItems;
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
			_player = SharedValues.Players[0];
		}

		public override void Check()
		{
			acceptedInput = new List<GamePadButton>();
			CriteriaMatched = false;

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

				GameScreenManager.NextScreen = GameScreenManager.ReturnToScreen;
			}
		} //action
	}
}
