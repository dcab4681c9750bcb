/*
 * Scores a goal for a player when a moving rectangle reaches a goal rectangle: either the player's
 * own sprite or a separate moving sprite, tested against a goal sprite or a goal box. Check runs
 * the test only while no goal is in progress, and it scores only on entry, so an item sitting in
 * the goal scores once. Scoring shows a GOAL overlay for one second, adds a point and lifts every
 * other rule out of GameRuleManager's lists. Further Action calls re-enter DoAction until the
 * timeout, which removes the overlay and puts the rules back.
 */
using System;
using System.Collections.Generic;
using GameObjects.GamePlayers;
using Microsoft.Xna.Framework;
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using GameObjects.GameScreens;

namespace GameObjects.GameRules
{
    public class Rule_CheckGoalScored : GameRule
    {
        GamePlayer _player = null;
        GameSprite _goalCompleteSprite = null;
        GameBoxSprite _goalCompleteBox = null;
        GameSprite _movingItemSprite = null;
        /// <summary>
        /// Set while the overlay is up; it keeps DoAction from scoring and lifting rules again on
        /// later calls.
        /// </summary>
        bool isDisplayed = false;
        /// <summary>
        /// Records whether the item was in the goal on the previous Check, so a goal scores only on
        /// entry.
        /// </summary>
        bool stillInGoal = false;

        public bool CompleteWhenTouch;
        public bool CompleteWhenEqual;

        public GamePlayer Player { get { return _player; } }
        public GameSprite GoalCompleteSprite { get { return _goalCompleteSprite; } }
        public GameBoxSprite GoalCompleteBox { get { return _goalCompleteBox; } }
        public GameSprite MovingItemSprite { get { return _movingItemSprite; } }
        public DateTime DisplayBoxTimeOut = DateTime.Now;

        /// <summary>
        /// Hold the rules lifted out of the managers' lists while the overlay shows, so they can be
        /// put back when it times out.
        /// </summary>
        public List<GameRule> tempRulesB = new List<GameRule>();
        public List<GameRule> tempRulesA = new List<GameRule>();

        /// <summary>
        /// Each constructor sets only one goal target, a sprite or a box, so only one of the two
        /// collision checks acts. Without a moving sprite, the player's own sprite is tested.
        /// </summary>
        public Rule_CheckGoalScored(GamePlayer player, GameSprite goalCompleteSprite, bool completeWhenTouch, bool completeWhenEqual)
            : base("Rule_CheckGoalScored - goalCompleteSprite - " + player.Name,
                "Rule_CheckGoalScored for Player When Sprite Rect Touch " + player.Name + " : " + goalCompleteSprite.GraphicName)
        {
            _player = player;
            _goalCompleteSprite = goalCompleteSprite;

            CompleteWhenTouch = completeWhenTouch;
            CompleteWhenEqual = completeWhenEqual;
        }
        public Rule_CheckGoalScored(GamePlayer player, GameBoxSprite goalCompleteBox, bool completeWhenTouch, bool completeWhenEqual)
            : base("Rule_CheckGoalScored - goalCompleteSprite - " + player.Name,
                "Rule_CheckGoalScored for Player When Sprite Rect Touch " + player.Name + " : " + goalCompleteBox.GraphicName)
        {
            _player = player;
            _goalCompleteBox = goalCompleteBox;

            CompleteWhenTouch = completeWhenTouch;
            CompleteWhenEqual = completeWhenEqual;
        }

        public Rule_CheckGoalScored(GamePlayer player, GameSprite movingItemSprite, GameSprite goalCompleteSprite, bool completeWhenTouch, bool completeWhenEqual)
            : base("Rule_CheckGoalScored - goalCompleteSprite - " + player.Name,
                "Rule_CheckGoalScored for Player When Sprite Rect Touch " + player.Name + " : " + goalCompleteSprite.GraphicName)
        {
            _player = player;
            _movingItemSprite = movingItemSprite;
            _goalCompleteSprite = goalCompleteSprite;

            CompleteWhenTouch = completeWhenTouch;
            CompleteWhenEqual = completeWhenEqual;
        }

        public Rule_CheckGoalScored(GamePlayer player, GameSprite movingItemSprite, GameBoxSprite goalCompleteBox, bool completeWhenTouch, bool completeWhenEqual)
            : base("Rule_CheckGoalScored - goalCompleteSprite - " + player.Name,
                "Rule_CheckGoalScored for Player When Sprite Rect Touch " + player.Name + " : " + goalCompleteBox.GraphicName)
        {
            _player = player;
            _movingItemSprite = movingItemSprite;
            _goalCompleteBox = goalCompleteBox;

            CompleteWhenTouch = completeWhenTouch;
            CompleteWhenEqual = completeWhenEqual;
        }
        /// <summary>
        /// Equal X and Y counts when CompleteWhenEqual is set; otherwise any overlap counts when
        /// CompleteWhenTouch is set. Edges are inclusive, so a 10-wide rectangle at X 0 (Right 10)
        /// touches one at X 10 (Left 10). With both flags false, this returns false.
        /// </summary>
        public bool CheckCollision(Rectangle movPos, Rectangle goalPos)
        {
            if (movPos.X == goalPos.X && movPos.Y == goalPos.Y && CompleteWhenEqual == true)
            {
                return true;
            }
            else if (movPos.Right >= goalPos.Left && movPos.Left <= goalPos.Right && movPos.Bottom >= goalPos.Top && movPos.Top <= goalPos.Bottom && CompleteWhenTouch == true)
            {
                return true;
            }
            return false;
        }

        public virtual void CheckGoalComplete_SpriteRectangleCollide()
        {
            //Sprite
            if (GoalCompleteSprite != null)
            {
                Rectangle movPos;
                if (MovingItemSprite != null)
                {
                    movPos = MovingItemSprite.Position;
                }
                else
                {
                    movPos = Player.PlayerGameSprite.MySprite.Position;
                }
                Rectangle goalPos = GoalCompleteSprite.Position;

                CriteriaMatched = CheckCollision(movPos, goalPos);
            }
        }

        public virtual void CheckGoalComplete_BoxRectangleCollide()
        {
            //Box
            if (GoalCompleteBox != null)
            {
                Rectangle movPos;
                if (MovingItemSprite != null)
                {
                    movPos = MovingItemSprite.Position;
                }
                else
                {
                    movPos = Player.PlayerGameSprite.MySprite.Position;;
                }

                Rectangle goalPos = GoalCompleteBox.BoxRectangle;

                CriteriaMatched = CheckCollision(movPos, goalPos);
            }
        }

        /// <summary>
        /// Hook that runs after the collision checks; an override may change CriteriaMatched before
        /// the entry test below.
        /// </summary>
        public virtual void AdditionalChecks()
        {
        }

        public override void Check()
        {
            // Skipped while a goal is in progress, because CriteriaMatched stays true until
            // DoAction's timeout clears it.
            if (CriteriaMatched == false)
            {
                CheckGoalComplete_SpriteRectangleCollide();
                CheckGoalComplete_BoxRectangleCollide();

                AdditionalChecks();

                // a goal scores once: the item must leave the goal before it can score again
                bool inGoal = CriteriaMatched;
                // Example: in the goal now and also on the last Check gives inGoal true and
                // stillInGoal true, so there is no score. In the goal now after being out gives
                // true, and DoAction runs.
                CriteriaMatched = inGoal && !stillInGoal;
                stillInGoal = inGoal;

                if (CriteriaMatched == true)
                {
                    DoAction();
                }
            }
        }

        /// <summary>
        /// Default score effect: one point to the player, run once per goal, before the other rules
        /// are lifted.
        /// </summary>
        public virtual void AdditionalActionsBefore()
        {
            Player.Score.AddToScore(1);
        }

        public virtual void AdditionalActionsAfter()
        {
        }

        public void AddOverlayBox()
        {
            // The one-second timeout starts here, so the overlay lasts until the first DoAction
            // call at or past this time.
            DisplayBoxTimeOut = DateTime.Now.AddSeconds(1);
            List<string> messages = new List<string>();
            messages.Add("GOAL");
            messages.Add(Player.Name);
            OverLayBox.AddOverlay(messages);

            SpriteBatchActions.DrawSpriteBatch();   
        }

        /// <summary>
        /// Called by the manager's action pass while CriteriaMatched is set, which keeps
        /// re-entering DoAction until the timeout.
        /// </summary>
        public override void Action()
        {
            if (CriteriaMatched == true)
            {
                DoAction();
            }
        }

        public void DoAction()
        {
            // First call for a goal: show the overlay, score, and lift every other rule out of
            // both lists, so they neither check nor act while the overlay shows.
            if (!isDisplayed)
            {
                AddOverlayBox();
                AdditionalActionsBefore();

                isDisplayed = true;
                foreach (GameRule rule in GameRuleManager.BeforeUpdateRules)
                {
                    if (rule != this)
                    {
                        tempRulesB.Add(rule);
                    }
                }

                // Rules are copied first and removed in a second loop, because removing items
                // while a foreach runs over the same list would throw.
                foreach (GameRule rule in tempRulesB)
                {
                    GameRuleManager.BeforeUpdateRules.Remove(rule);
                }

                foreach (GameRule rule in GameRuleManager.AfterUpdateRules)
                {
                    if (rule != this)
                    {
                        tempRulesA.Add(rule);
                    }
                }

                foreach (GameRule rule in tempRulesA)
                {
                    GameRuleManager.AfterUpdateRules.Remove(rule);
                }

                foreach (GameRule rule in GameRuleManager.BeforeUpdateRules)
                {
                    if (rule != this)
                    {
                        tempRulesB.Add(rule);
                    }
                }
            }

            // Runs on every call, so the first call that finds the time has passed closes the
            // goal. The overlay goes, CriteriaMatched clears, the lifted rules are appended back
            // after whatever the lists now hold, and the temp lists are replaced for the next
            // goal.
            if (DisplayBoxTimeOut <= DateTime.Now)
            {
                isDisplayed = false;
                OverLayBox.RemoveOverlay();
                CriteriaMatched = false;
                foreach (GameRule rule in tempRulesB)
                {
                    GameRuleManager.BeforeUpdateRules.Add(rule);
                }
                foreach (GameRule rule in tempRulesA)
                {
                    GameRuleManager.AfterUpdateRules.Add(rule);
                }
                tempRulesB = new List<GameRule>();
                tempRulesA = new List<GameRule>();

                AdditionalActionsAfter();
            }
        }
    }
}
