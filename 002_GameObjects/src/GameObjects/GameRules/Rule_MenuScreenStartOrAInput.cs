using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using GameObjects.GamePlayers;
using GameObjects.GamePlayers.GamePad;
using GameObjects.GameScreens;
using GameObjects.GameItems.GameEntity;
using GameObjects.GameScreens.ScreenTransitions;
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
	/// Waits for Start or A before moving to the next screen.
	/// </summary>
	public class Rule_MenuScreenStartOrAInput : GameRule
	{
		private List<GamePadButton> acceptedInput;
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

		public override void Check()
		{
			acceptedInput = new List<GamePadButton>();
			CriteriaMatched = false;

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
					GameScreenManager.CurrentScreen.TransitionScreen = _transition;
				}

				GameScreenManager.NextScreen = _nextScreen;

				CriteriaMatched = false;

				acceptedInput.Remove( GamePadButton.START );

			} //if
		}
	}
}
