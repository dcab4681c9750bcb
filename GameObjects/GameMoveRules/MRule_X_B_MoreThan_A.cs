/*
 * Mirror of the A-more-than-B rule: matches when the player's left edge is strictly left of the
 * target's. When both X values are equal, neither rule matches.
 */
using System;
using GameObjects.GameRules;
using GameObjects.GamePlayers;
using GameObjects.GameMoves;

namespace GameObjects.GameMoveRules
{
    public class MRule_X_B_MoreThan_A : MoveRule
    {
        private GamePlayer Player;

        public MRule_X_B_MoreThan_A(ref GamePlayer plr)
            : base("Rule_X_B_MoreThan_A - ", "MoveXRule for " + plr.Name)
        {
            Player = plr;
        }

        public override void Check()
        {
            GamePlayer plr = Player.TargetPlayer;
            CriteriaMatched = false;
            int xPos = Player.PlayerGameSprite.MySprite.Position.X;
            int xTargPos = plr.PlayerGameSprite.MySprite.Position.X;
            if (xPos < xTargPos)
            {
                CriteriaMatched = true;
            }
        }
    }
}
