/*
 * Shifts a player's sprite by the move amount of the current move stage while the current
 * animation is unfinished. Check matches only when Animate is true and an animation exists that is
 * not Finished. Action reads the stage index from PlayerAnimation, bounds-checks it against
 * MoveStages and adds StageMoveAmount to the sprite's position.
 */
using System;
using GameObjects.GamePlayers;
using GameObjects.GameManager;
using GameObjects.GameMoves;
using Microsoft.Xna.Framework;
namespace GameObjects.GameRules
{
    public class Rule_ManageMove : GameRule
    {

        private GamePlayer Player;
        /// <summary>
        /// Public switch; setting it to false stops Check from matching.
        /// </summary>
        public bool Animate = true;
        public Rule_ManageMove(ref GamePlayer plr)
            : base("Rule_ManageMove - ", "Managing Move, Move Stage and Animation for " + plr.Name)
        {
            Player = plr;
        }


        public override void Check()
        {
            CriteriaMatched = false;
            if (Animate && Player.PlayerAnimation.MyCurrentAnimation!=null)
            {
                if (!Player.PlayerAnimation.MyCurrentAnimation.Finished)
                {
                    CriteriaMatched = true;
                }
            }
        }
        public override void Action()
        {
            if (Player != null)
            {
                // Movement needs both a current move and a current animation; without either, the
                // sprite stays put.
                if (Player.PlayerAnimation.MyCurrentMove != null && Player.PlayerAnimation.MyCurrentAnimation != null)
                {
                    int origX = Player.PlayerGameSprite.MySprite.Position.X;
                    int origY = Player.PlayerGameSprite.MySprite.Position.Y;


                    int newX = origX;
                    int newY = origY;
                    if (Player.PlayerAnimation.MyCurrentMove.MoveStages != null)
                    {
                        // A stage index outside 0 to Count-1 leaves the sprite where it is.
                        if (Player.PlayerAnimation.MyCurrentMove.MoveStages.Count > Player.PlayerAnimation.MyCurrentMoveStage && Player.PlayerAnimation.MyCurrentMoveStage >= 0)
                        {
                            

                            if (Player.PlayerAnimation.MyCurrentMove.MoveStages[Player.PlayerAnimation.MyCurrentMoveStage].StageMoveAmount.X != 0)
                            {
                                float x = Player.PlayerAnimation.MyCurrentMove.MoveStages[Player.PlayerAnimation.MyCurrentMoveStage].StageMoveAmount.X;
                                // The cast to int drops any fraction toward zero, so 2.7 moves 2
                                // and -1.5 moves -1.
                                newX = origX + (int)x;
                            }
                            if (Player.PlayerAnimation.MyCurrentMove.MoveStages[Player.PlayerAnimation.MyCurrentMoveStage].StageMoveAmount.Y != 0)
                            {
                                float y = Player.PlayerAnimation.MyCurrentMove.MoveStages[Player.PlayerAnimation.MyCurrentMoveStage].StageMoveAmount.Y;
                                newY = origY + (int)y;
                            }

                            // ModifyPosition is skipped when both amounts are zero or truncate to
                            // zero, for example 0.4.
                            if (newX != origX || newY != origY)
                            {
                                Player.PlayerGameSprite.MySprite.ModifyPosition(newX, newY);
                            }
                           
                            
                        }
                    }
                }
            }
        }

    }
}
