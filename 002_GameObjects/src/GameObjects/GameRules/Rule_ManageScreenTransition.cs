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
using GameObjects.GameAI;
using GameObjects.GameItems.GameEntity;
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
	/// Rule that manages Transition Animation from one Screen to another
	/// </summary>
	public class Rule_ManageScreenTransition : GameRule
	{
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

			if ( ScreenTransition.CurrentAction == TransitionAction.NONE ||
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
								GameScreenManager.CurrentScreen = NextScreen;

								GameScreenManager.CurrentScreen.LoadContent();
								GameScreenManager.CurrentScreen.Initialize();
								ScreenTransition.PutSpritesOnTop();

								GameScreenManager.CurrentScreen.Update();

								ScreenTransition.PutSpritesOnTop();

								GameScreenManager.CurrentScreen.DrawScreen();

								ScreenTransition.PutSpritesOnTop();

								ScreenTransition.CurrentAction = TransitionAction.REMOVE;

								while ( !ScreenTransition.isComplete )
								{
									ScreenTransition.Update();

									SpriteBatchActions.DrawSpriteBatch();

									SharedValues.Game.Tick();

								} // while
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
