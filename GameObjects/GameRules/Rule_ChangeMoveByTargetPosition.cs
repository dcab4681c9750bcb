/*
 * Switches a player's current move to another one when the target player stands in a given
 * position relative to them. The current move's ChangeMoveByTargetPosition map holds the positions
 * to look for. Check finds the first position in that map that holds and remembers it. Action
 * swaps in the mapped move, starts its first animation and adds its damage to the player's energy.
 * It then re-checks the new move, so chained changes all happen in one Action call.
 */
using System;
using Microsoft.Xna.Framework;
using GameObjects.GameScreens;
using GameObjects.GameItems;
using GameObjects.GameSounds;
using GameObjects.GamePlayers;
using GameObjects.GameMoves;

namespace GameObjects.GameRules
{
	public class Rule_ChangeMoveByTargetPosition : GameRule
	{
        private GamePlayer Player;
        /// <summary>
        /// The key of ChangeMoveByTargetPosition found by the last matching Check; Action consumes
        /// it and sets it back to null.
        /// </summary>
        private TargetPosition? targetRequired;

        public Rule_ChangeMoveByTargetPosition(ref GamePlayer plr)
            : base("Rule_ChangeMoveByTargetPosition - ", "Sets Move, Move Stage and Animation if move requires for " + plr.Name)
        {
            Player = plr;
        }

        public Rule_ChangeMoveByTargetPosition(GamePlayer plr)
            : base("Rule_ChangeMoveByTargetPosition - ", "Sets Move, Move Stage and Animation if move requires for " + plr.Name)
        {
            Player = plr;
        }

        /// <summary>
        /// Keys are tried in the dictionary's enumeration order and the first whose position test
        /// passes ends Check. Nothing matches unless the player has both a current move and a
        /// target.
        /// </summary>
        public override void Check()
        {
            CriteriaMatched = false;
            if (Player.PlayerAnimation.MyCurrentMove != null && Player.TargetPlayer != null)
            {
                if (Player.PlayerAnimation.MyCurrentMove.ChangeMoveByTargetPosition.Count > 0)
                {

                    foreach (TargetPosition targetPosition in Player.PlayerAnimation.MyCurrentMove.ChangeMoveByTargetPosition.Keys)
                    {
                        switch (targetPosition)
                        {

                            case TargetPosition.TARGET_IS_ABOVE:

                                // Screen Y grows downward, so a larger bottom means the player
                                // stands lower. Example: player bottom 300 and target bottom 250
                                // means the target is above. Equal bottoms match neither ABOVE nor
                                // BELOW.
                                if (Player.PlayerGameSprite.MySprite.Position.Bottom > Player.TargetPlayer.PlayerGameSprite.MySprite.Position.Bottom)
                                {
                                    targetRequired = targetPosition;
                                    CriteriaMatched = true;
                                    return;
                                }
                                break;

                            case TargetPosition.TARGET_IS_BELOW:
                                if (Player.PlayerGameSprite.MySprite.Position.Bottom < Player.TargetPlayer.PlayerGameSprite.MySprite.Position.Bottom)
                                {
                                    targetRequired = targetPosition;
                                    CriteriaMatched = true;
                                    return;
                                }
                                break;

                            case TargetPosition.TARGET_IS_LEFT:
                                // Left and right compare the rectangles' X (left side) only; equal
                                // X matches neither.
                                if (Player.PlayerGameSprite.MySprite.Position.X > Player.TargetPlayer.PlayerGameSprite.MySprite.Position.X)
                                {
                                    targetRequired = targetPosition;
                                    CriteriaMatched = true;
                                    return;
                                }
                                break;

                            case TargetPosition.TARGET_IS_RIGHT:
                                if (Player.PlayerGameSprite.MySprite.Position.X < Player.TargetPlayer.PlayerGameSprite.MySprite.Position.X)
                                {
                                    targetRequired = targetPosition;
                                    CriteriaMatched = true;
                                    return;
                                }
                                break;
                        }
                    }

                }
            }
        }

        public override void Action()
        {
            // The new move may have a matching entry of its own, so Check is rerun on it each
            // pass. The loop ends only when Check finds no match.
            while (CriteriaMatched)
            {
                if (targetRequired != null)
                {
                    // Map values are move names resolved with GetMoveByName. The new move starts
                    // at its first stage, so its MoveStages must not be empty.
                    Player.PlayerAnimation.MyCurrentMove = Player.PlayerAnimation.GetMoveByName(Player.PlayerAnimation.MyCurrentMove.ChangeMoveByTargetPosition[(TargetPosition)targetRequired]);
                    Player.PlayerAnimation.MyCurrentAnimation = Player.PlayerAnimation.MyCurrentMove.MoveStages[0].StageAnimation;
                    Player.PlayerAnimation.MyCurrentAnimation.StartAnimation();

                    // Add Damage to Energy
                    if (Player.EnergyBar != null)
                    {
                        // Energy grows by the new move's DamagePercent, once per switch, and only
                        // when the player has an energy bar.
                        Player.Energy += Player.PlayerAnimation.MyCurrentMove.DamagePercent;
                    }
                    targetRequired = null;
                }
                this.Check();
            }
			CriteriaMatched = false;
        }
    }
}
