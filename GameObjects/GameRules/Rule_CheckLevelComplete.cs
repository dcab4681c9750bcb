/*
 * Decides when a level is finished and hands control to a follow-up rule. Each constructor sets
 * one completion source: a list of game items becoming empty, the player's sprite reaching a
 * sprite, or the player's sprite reaching a box sprite. CompleteWhenTouch and CompleteWhenEqual
 * choose what counts as reaching. When Check finds a match, Action asks GameRuleManager to drop
 * the before-update rules and schedules the given completion rule to run after the update. Virtual
 * hooks let derived rules add their own checks and actions.
 */
using System;
using System.Collections.Generic;
using GameObjects.GameGraphics;
using GameObjects.GamePlayers;
using GameObjects.GameItems;
using Microsoft.Xna.Framework;

namespace GameObjects.GameRules
{
    public class Rule_CheckLevelComplete : GameRule
    {
        GamePlayer _player = null;
        /// <summary>
        /// Falls back to the first shared player when no player was passed, so the constructors
        /// without a player use Players[0] as it is at the time of each check.
        /// </summary>
        public GamePlayer Player { get { if (this._player != null) { return this._player; } else { return GameManager.SharedValues.Players[0]; }; } }

        GameSprite _levelCompleteSprite = null;
        public GameSprite LevelCompleteSprite { get { return this._levelCompleteSprite; } }

        GameBoxSprite _levelCompleteBox = null;
        public GameBoxSprite LevelCompleteBox { get { return this._levelCompleteBox; } }

        List<GameItem> _levelCompleteListEmpty = null;
        public List<GameItem> LevelCompleteListEmpty { get { return this._levelCompleteListEmpty; } }

        GameRule _levelIsCompleteRule = null;
        public GameRule LevelIsCompleteRule { get { return this._levelIsCompleteRule; } }

        /// <summary>
        /// Both flags default to false, and when both stay false, CheckCollision never reports
        /// completion.
        /// </summary>
        public bool CompleteWhenTouch = false;
        public bool CompleteWhenEqual = false;

        public Rule_CheckLevelComplete(GamePlayer player, GameSprite levelCompleteSprite, GameRule levelIsCompleteRule, bool completeWhenTouch, bool completeWhenEqual)
            : base("Rule_CheckLevelComplete - levelCompleteSprite - " + player.Name, "CheckLevelComplete for Player When Sprite Rect Touch " + player.Name + " : " + levelCompleteSprite.GraphicName)
        {
            this._player = player;
            this._levelCompleteSprite = levelCompleteSprite;
            this._levelIsCompleteRule = levelIsCompleteRule;

            this.CompleteWhenTouch = completeWhenTouch;
            this.CompleteWhenEqual = completeWhenEqual;
        }

        public Rule_CheckLevelComplete(GamePlayer player, List<GameItem> levelWhenListEmpty, GameRule levelIsCompleteRule)
            : base("Rule_CheckLevelComplete - LevelCompleteListEmpty - " + player.Name, "CheckLevelComplete for Player When Level is ListEmpty " + player.Name)
        {
            this._player = player;
            this._levelCompleteListEmpty = levelWhenListEmpty;
            this._levelIsCompleteRule = levelIsCompleteRule;
        }

        public Rule_CheckLevelComplete(GameSprite levelCompleteSprite, GameRule levelIsCompleteRule, bool completeWhenTouch, bool completeWhenEqual)
            : base("Rule_CheckLevelComplete - levelCompleteSprite", "CheckLevelComplete for Player When Sprite Rect Touch " + levelCompleteSprite.GraphicName)
        { 
            this._levelCompleteSprite = levelCompleteSprite;
            this._levelIsCompleteRule = levelIsCompleteRule;
            this.CompleteWhenTouch = completeWhenTouch;
            this.CompleteWhenEqual = completeWhenEqual;
        }

        public Rule_CheckLevelComplete(GameBoxSprite levelCompleteBox, GameRule levelIsCompleteRule, bool completeWhenTouch, bool completeWhenEqual)
            : base("Rule_CheckLevelComplete - levelCompleteBox", "CheckLevelComplete for Player When ScreenGraphic Rect Touch " + levelCompleteBox.GraphicName)
        {
            this._levelCompleteBox = levelCompleteBox;
            this._levelIsCompleteRule = levelIsCompleteRule;
            this.CompleteWhenTouch = completeWhenTouch;
            this.CompleteWhenEqual = completeWhenEqual;
        }

        public Rule_CheckLevelComplete(List<GameItem> levelWhenListEmpty, GameRule levelIsCompleteRule)
            : base("Rule_CheckLevelComplete - LevelCompleteListEmpty", "CheckLevelComplete for Player When Level is ListEmpty ")
        {
            this._levelCompleteListEmpty = levelWhenListEmpty;
            this._levelIsCompleteRule = levelIsCompleteRule;
        }

        /// <summary>
        /// Only ever sets CriteriaMatched to true, never back to false. A null list means this
        /// source is not in use.
        /// </summary>
        public virtual void CheckLevelComplete_EmptyList()
        {
            if (this.LevelCompleteListEmpty != null)
            { 
                if(LevelCompleteListEmpty.Count == 0)
                {
                    CriteriaMatched = true;
                }
            }
        }

        /// <summary>
        /// CompleteWhenEqual needs the same top-left corner, ignoring size; CompleteWhenTouch needs
        /// an inclusive overlap. Example: player at (10, 10, 20, 20) and target at (30, 5, 10, 10).
        /// X differs, so equality fails. But player Right 30 reaches target Left 30 and the Y
        /// ranges overlap, so the result is true only when CompleteWhenTouch is set.
        /// </summary>
        public bool CheckCollision(Rectangle plrPos, Rectangle compPos)
        {
            if ((plrPos.X == compPos.X) && (plrPos.Y == compPos.Y) && CompleteWhenEqual)
            {
                return true;
            }

            if ((plrPos.Right >= compPos.Left) && (plrPos.Left <= compPos.Right) && (plrPos.Bottom >= compPos.Top) && (plrPos.Top <= compPos.Bottom) && CompleteWhenTouch)
            {
                return true;
            }
            return false;
        }

        public virtual void CheckLevelComplete_SpriteRectangleCollide()
        {
            if (this.LevelCompleteSprite != null)
            {
                var myPosition = this.Player.PlayerGameSprite.MySprite.Position;
                var compPosition = this.LevelCompleteSprite.Position;

                // Assigns rather than combines, so this result replaces whatever an earlier check
                // in Check set.
                CriteriaMatched = CheckCollision(myPosition, compPosition);
            }
        }

        public virtual void CheckLevelComplete_BoxRectangleCollide()
        {
            if (this.LevelCompleteBox != null)
            {
                var myPosition = this.Player.PlayerGameSprite.MySprite.Position;
                var compPosition = this.LevelCompleteBox.BoxRectangle;

                CriteriaMatched = CheckCollision(myPosition, compPosition);
            }
        }

        public virtual void AdditionalChecks()
        { 
        }

        /// <summary>
        /// CriteriaMatched is cleared first and the checks run in a fixed order, so the sprite and
        /// box checks can overwrite a match from the empty-list check. Each constructor sets only
        /// one source, so normally only one check takes effect.
        /// </summary>
        public override void Check()
        {
            this.CriteriaMatched = false;

            CheckLevelComplete_EmptyList();
            CheckLevelComplete_SpriteRectangleCollide();
            CheckLevelComplete_BoxRectangleCollide();

            AdditionalChecks();
        }

        public virtual void AdditionalActions()
        { }

        public override void Action()
        {
            if (CriteriaMatched == true)
            {
                // The removal request is flagged and the completion rule is queued for after the
                // update. AdditionalActions runs after both, so the hand-off is already scheduled
                // when a derived rule's hook runs.
                GameRuleManager.RemoveAllBeforeUpdateRuleRequested = true;
                GameRuleManager.AddAfterUpdateRule(LevelIsCompleteRule);
                this.AdditionalActions();
                this.CriteriaMatched = false;
            }
        }
    }
}
