/*
 * Matches when the player and the target are within xAmount pixels horizontally, inclusive. With
 * FromRight, the player's right edge is compared with the target's left edge instead of left with
 * left.
 */
using GameObjects.GameMoves;
using GameObjects.GamePlayers;

namespace GameObjects.GameMoveRules
{
    public class MRule_X_Target_LessThan : MoveRule
    {
        private GamePlayer Player;
        private int xAmount;
        private bool FromRight;

        public MRule_X_Target_LessThan(ref GamePlayer plr, int amount)
            : base("Rule_X_Diff Less Than Target for - " + plr.Name, "MoveXRule for " + plr.Name)
        {
            Player = plr;
            xAmount = amount;
            FromRight = false;
        }

        public MRule_X_Target_LessThan(ref GamePlayer plr, int amount, bool fromRight)
            : base("Rule_X_Diff Less Than Target for - " + plr.Name, "MoveXRule for " + plr.Name)
        {
            Player = plr;
            xAmount = amount;
            FromRight = fromRight;
        }

        public override void Check()
        {
            CriteriaMatched = false;
            int xPos = Player.PlayerGameSprite.MySprite.Position.X;
            int xTargPos = Player.TargetPlayer.PlayerGameSprite.MySprite.Position.X;

            if (FromRight)
            {
                xPos = Player.PlayerGameSprite.MySprite.Position.Right;
            }

            // With xPos 100, a target at 130 and an amount of 40, 140 >= 130 and 60 <= 130, so the
            // rule matches. With an amount of 20, 120 < 130, so it does not. The second test is
            // the same range seen from the target, and a negative amount never matches.
            if (xPos + xAmount >= xTargPos && xPos - xAmount <= xTargPos)
            {
                CriteriaMatched = true;
            }

            if (xTargPos + xAmount >= xPos && xTargPos - xAmount <= xPos)
            {
                CriteriaMatched = true;
            }
        }
    }
}
