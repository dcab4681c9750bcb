/*
 * Matches when the player's sprite left edge is strictly right of the target player's left edge.
 * Equal positions do not match.
 */
using GameObjects.GameMoves;
using GameObjects.GamePlayers;

namespace GameObjects.GameMoveRules
{
    public class MRule_X_A_MoreThan_B : MoveRule
    {
        private GamePlayer Player;

        public MRule_X_A_MoreThan_B(ref GamePlayer plr)
            : base("Rule_X_A_MoreThan_B - ", "MoveXRule for " + plr.Name)
        {
            Player = plr;
        }

        public override void Check()
        {
            CriteriaMatched = false;
            int xPos = Player.PlayerGameSprite.MySprite.Position.X;
            int xTargPos = Player.TargetPlayer.PlayerGameSprite.MySprite.Position.X;
            if (xPos > xTargPos)
            {
                CriteriaMatched = true;
            }
        }
    }
}
