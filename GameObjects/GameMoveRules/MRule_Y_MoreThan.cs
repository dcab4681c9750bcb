/*
 * Matches when a chosen vertical edge of the player's sprite, optionally shifted by an offset, is
 * at or below a threshold.
 */
using GameObjects.GameMoves;
using GameObjects.GamePlayers;

namespace GameObjects.GameMoveRules
{
    public class MRule_Y_MoreThan : MoveRule
    {
        private GamePlayer Player;
        private int? addYAmount;
        private int minYAmount;
        private bool fromBottom;

        /// <summary>
        /// maxY is stored as the minimum: Check passes when the value is greater than or equal to
        /// it.
        /// </summary>
        public MRule_Y_MoreThan(ref GamePlayer plr, int moveYAmount, int maxY, bool bottom)
            : base("Rule_Y_Diff More Than for - " + plr.Name, "MoveYRule for " + plr.Name + " add to Y: " + moveYAmount + " is more than: " + maxY)
        {
            Player = plr;
            addYAmount = moveYAmount;
            minYAmount = maxY;
            fromBottom = bottom;
        }

        /// <summary>
        /// addYAmount stays null here, so Check uses the raw edge.
        /// </summary>
        public MRule_Y_MoreThan(ref GamePlayer plr, int maxY, bool bottom)
            : base("Rule_Y_Diff More Than for - " + plr.Name, "MoveYRule for " + plr.Name + " Y is more than: " + maxY)
        {
            Player = plr;
            minYAmount = maxY;
            fromBottom = bottom;
        }

        public override void Check()
        {
            CriteriaMatched = false;
            int yPos = fromBottom ? Player.PlayerGameSprite.MySprite.Position.Bottom : Player.PlayerGameSprite.MySprite.Position.Top;
            // With the bottom edge at 300, an offset of 20 and a threshold of 310, the check gives
            // 320 >= 310, so the rule matches.
            int checkAmount = addYAmount.HasValue ? yPos + addYAmount.Value : yPos;
            if (checkAmount >= minYAmount)
            {
                CriteriaMatched = true;
            }
        }
    }
}
