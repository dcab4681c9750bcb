/*
 * Steps a player's current move through its stages and frames, and moves the player's sprite. Each
 * Action first lets the current animation update its displayed sprite. When that returns true, the
 * stage index advances: it starts the next stage's animation or, past the last stage, switches to
 * a follow-up move, and for two-man moves forces the target player into the linked move. On other
 * passes the sprite is shifted by the current stage's move amount. Unlike Rule_ManageMove, Check
 * matches whenever an animation exists, even a finished one.
 */
using System;
using System.Linq;
using GameObjects.GamePlayers;
using GameObjects.GameManager;
using GameObjects.GameMoves;
using Microsoft.Xna.Framework;
namespace GameObjects.GameRules
{
    public class Rule_ManageMoveAnimate : GameRule
    {

        private GamePlayer Player;
        /// <summary>
        /// Set true when this player forces its target into a linked move. Set false when the
        /// current move is not an ATwoManMove or has no linked name.
        /// </summary>
        public bool LinkedMoveLock = false;
        public bool Animate = true;

        public Rule_ManageMoveAnimate(ref GamePlayer plr)
            : base("Rule_ManageMove - ", "Managing Move, Move Stage and Animation for " + plr.Name)
        {
            Player = plr;
        }

        /// <summary>
        /// Same as the ref constructor; both only store the player.
        /// </summary>
        public Rule_ManageMoveAnimate(GamePlayer plr) : base("Rule_ManageMove - ", "Managing Move, Move Stage and Animation for " + plr.Name)
        {
            Player = plr;
        }
 

        public override void Check()
        {
            CriteriaMatched = false;
            if (Animate && Player.PlayerAnimation.MyCurrentAnimation != null)
            {
                
                    CriteriaMatched = true;
            }
        }
        public override void Action()
        {
            if (Player != null)
            {
                if (Player.PlayerAnimation.MyCurrentMove != null && Player.PlayerAnimation.MyCurrentAnimation != null)
                {
                    // A pass on which this returns true changes stage or move and does not shift
                    // the sprite; movement happens only on the other passes.
                    bool isNextMove = Player.PlayerAnimation.MyCurrentAnimation.UpdateMyDisplayedSprite();
                    if (isNextMove == true)
                    {//If reached last frame of currentGraphic.ImageFrameStrip then move to next stage of MoveStages, if reached last moveStage, check MoveName for nextMoveName
                        Player.PlayerAnimation.MyCurrentMoveStage++;
                        // For example, with 3 stages, finishing stage 2 makes the index 3, which
                        // equals Count, so a follow-up move is chosen. At index 0 or 1, the else
                        // branch below starts the next stage instead.
                        if (Player.PlayerAnimation.MyCurrentMoveStage == Player.PlayerAnimation.MyCurrentMove.MoveStages.Count)
                        {
                            // "NEXT_AVAILABLE" picks the first entry of MovesPossibleList. If that
                            // list is null or empty, the next branch is tried and looks up a move
                            // by that same name.
                            if (Player.PlayerAnimation.MyCurrentMove.NextMoveName == "NEXT_AVAILABLE" && Player.PlayerAnimation.MovesPossibleList != null && Player.PlayerAnimation.MovesPossibleList.Count > 0)
                            {//choose first available move and lose energy
                                Player.PlayerAnimation.MyCurrentMove = Player.PlayerAnimation.MovesPossibleList[0];
                                Player.PlayerAnimation.MyCurrentAnimation = Player.PlayerAnimation.MyCurrentMove.MoveStages[0].StageAnimation;
                                Player.PlayerAnimation.MyCurrentAnimation.StartAnimation();
                                    if (Player.EnergyBar != null)
                                {
                                    // DamagePercent is added to Energy only for players with an
                                    // energy bar; a negative value lowers Energy.
                                    Player.Energy += Player.PlayerAnimation.MyCurrentMove.DamagePercent;
                                }

                            }
                            else if (!String.IsNullOrEmpty(Player.PlayerAnimation.MyCurrentMove.NextMoveName))
                            {//if nextMoveName is not null set next move and start its animation, lose energy
                                // GetMoveByName resolves the follow-up move, and the animation of
                                // its first stage is started.
                                Player.PlayerAnimation.MyCurrentMove = Player.PlayerAnimation.GetMoveByName(Player.PlayerAnimation.MyCurrentMove.NextMoveName);
                                Player.PlayerAnimation.MyCurrentAnimation = Player.PlayerAnimation.MyCurrentMove.MoveStages[0].StageAnimation;
                                Player.PlayerAnimation.MyCurrentAnimation.StartAnimation();
                                if (Player.EnergyBar != null)
                                {
                                    Player.Energy += Player.PlayerAnimation.MyCurrentMove.DamagePercent;
                                }

                            }
                            else
                            {//stay on last graphic
                                // Stepping back to Count-1 keeps the index valid for the movement
                                // code. Finished is what Rule_ManageMove's Check tests, while this
                                // rule's Check keeps matching.
                                Player.PlayerAnimation.MyCurrentMoveStage--;
                                Player.PlayerAnimation.MyCurrentAnimation.Finished = true;
                            }

                            // GetType must equal ATwoManMove exactly, so a subclass does not
                            // count. The test applies to whichever move is current after the
                            // switch above.
                            if (Player.PlayerAnimation.MyCurrentMove.GetType() == typeof(ATwoManMove) &&((ATwoManMove)Player.PlayerAnimation.MyCurrentMove).LinkedManMoveName !=null)
                            { if (!Player.TargetPlayer.PlayerAnimation.MyCurrentMove.MoveName.Contains(((ATwoManMove)Player.PlayerAnimation.MyCurrentMove).LinkedManMoveName))
                                { //if current move is a two man move but is not its "mirror image", play mirror move for target player and lock target player from movement triggered moves                                  
                                    // The target is redirected only when its MoveName does not
                                    // already contain the linked name. A target already in the
                                    // linked move is left alone, and the lock flags stay
                                    // unchanged.
                                    Player.TargetPlayer.PlayerAnimation.MyCurrentMove = Player.TargetPlayer.PlayerAnimation.GetMoveByName(((ATwoManMove)Player.PlayerAnimation.MyCurrentMove).LinkedManMoveName);
                                    Player.TargetPlayer.PlayerAnimation.MyCurrentAnimation = Player.TargetPlayer.PlayerAnimation.MyCurrentMove.MoveStages[0].StageAnimation;
                                    Player.TargetPlayer.PlayerAnimation.MyCurrentAnimation.StartAnimation();
                                        if (Player.TargetPlayer.EnergyBar != null)
                                    {
                                            Player.TargetPlayer.Energy += Player.TargetPlayer.PlayerAnimation.MyCurrentMove.DamagePercent;
                                    }
                                    LinkedMoveLock = true;
                                    // Both locks are cleared only in the else branch below, when a
                                    // later current move is not a linking ATwoManMove.
                                    Player.TargetPlayer.PlayerAnimation.MyAnimationLocked = true;
                                }
                            }
                            else
                            {
                                // The target is unlocked only if it and its PlayerAnimation exist.
                                LinkedMoveLock = false;
                                if (Player.TargetPlayer!=null && Player.TargetPlayer.PlayerAnimation!=null)
                                {
                                    Player.TargetPlayer.PlayerAnimation.MyAnimationLocked = false;
                                }
                            }

                        }
                        else
                        {//the next stage of the move plays its own animation
                            // Each stage has its own animation, started from its beginning.
                            Player.PlayerAnimation.MyCurrentAnimation = Player.PlayerAnimation.MyCurrentMove.MoveStages[Player.PlayerAnimation.MyCurrentMoveStage].StageAnimation;
                            Player.PlayerAnimation.MyCurrentAnimation.StartAnimation();
                        }
                    }
                    else
                    {
                        //if update Sprite did not return true its time to move the current player sprite
                        int origX = Player.PlayerGameSprite.MySprite.Position.X;
                        int origY = Player.PlayerGameSprite.MySprite.Position.Y;
                        // With direction fixed at 1, the stage amounts are applied unchanged.
                        int direction = 1;//*-1 == left

                        int newX = origX;
                        int newY = origY;
                        if (Player.PlayerAnimation.MyCurrentMove.MoveStages != null)
                        {
                            // An out-of-range stage index leaves the sprite in place.
                            if (Player.PlayerAnimation.MyCurrentMove.MoveStages.Count > Player.PlayerAnimation.MyCurrentMoveStage && Player.PlayerAnimation.MyCurrentMoveStage >= 0)
                            {
                                if (Player.PlayerAnimation.MyCurrentMove.MoveStages[Player.PlayerAnimation.MyCurrentMoveStage].StageMoveAmount.X != 0)
                                {
                                    // As in Rule_ManageMove, the int cast truncates any fraction
                                    // toward zero.
                                    float x = (float)(Player.PlayerAnimation.MyCurrentMove.MoveStages[Player.PlayerAnimation.MyCurrentMoveStage].StageMoveAmount.X* direction);
                                    newX = origX + (int)x;
                                }
                                if (Player.PlayerAnimation.MyCurrentMove.MoveStages[Player.PlayerAnimation.MyCurrentMoveStage].StageMoveAmount.Y != 0)
                                {
                                    float y = (float)(Player.PlayerAnimation.MyCurrentMove.MoveStages[Player.PlayerAnimation.MyCurrentMoveStage].StageMoveAmount.Y*direction);
                                    newY = origY + (int)y;
                                }

                                // Unlike Rule_ManageMove, ModifyPosition is called even when the
                                // position has not changed.
                                Player.PlayerGameSprite.MySprite.ModifyPosition(newX, newY);
                            }
                        }
                    }
                }
            }
        }

    }
}
