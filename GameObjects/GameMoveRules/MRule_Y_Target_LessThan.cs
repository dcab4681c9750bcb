/*
 * Matches when the player and the target are within yAmount pixels vertically, inclusive. Which
 * edges are compared depends on each sprite's FixedZ flag.
 */
using GameObjects.GameMoves;
using GameObjects.GamePlayers;

namespace GameObjects.GameMoveRules
{
    public class MRule_Y_Target_LessThan : MoveRule
    {
        private GamePlayer Player;
        private int yAmount;

        public MRule_Y_Target_LessThan(ref GamePlayer plr, int amount)
            : base("Rule_Y_Diff Less Than Target for - " + plr.Name, "MoveYRule for " + plr.Name)

        {
            Player = plr;
            yAmount = amount;
        }

        public override void Check()
        {
            // FromBottom is always true here, so every FromBottom branch below is taken.
            bool FromBottom = true;

            CriteriaMatched = false;
            int yPosition = 0;
            int yPositionTarget = 0;

            // Both sprites FixedZ: compare bottom with bottom. Only the player FixedZ: player
            // bottom with target top. Only the target FixedZ: player top with target bottom.
            // Neither: top with top.
            if (Player.PlayerGameSprite.MySprite.FixedZ)
            {
                if (FromBottom == true)
                {
                    if (Player.TargetPlayer.PlayerGameSprite.MySprite.FixedZ)
                    {
                        if (FromBottom == true)
                        {
                            yPosition = Player.PlayerGameSprite.MySprite.Position.Bottom;
                            yPositionTarget = Player.TargetPlayer.PlayerGameSprite.MySprite.Position.Bottom;
                        }
                    }
                    else
                    {
                        yPosition = Player.PlayerGameSprite.MySprite.Position.Bottom;
                        yPositionTarget = Player.TargetPlayer.PlayerGameSprite.MySprite.Position.Top;
                    }
                }
            }
            else
            {
                if (Player.TargetPlayer.PlayerGameSprite.MySprite.FixedZ)
                {
                    if (FromBottom == true)
                    {
                        yPosition = Player.PlayerGameSprite.MySprite.Position.Top;
                        yPositionTarget = Player.TargetPlayer.PlayerGameSprite.MySprite.Position.Bottom;
                    }
                }
                else
                {
                    yPosition = Player.PlayerGameSprite.MySprite.Position.Top;
                    yPositionTarget = Player.TargetPlayer.PlayerGameSprite.MySprite.Position.Top;
                }
            }

            // With yPosition 200, a target at 215 and an amount of 20, 220 >= 215 and 180 <= 215,
            // so the rule matches. The second test checks the same range from the target's side.
            if (yPosition + yAmount >= yPositionTarget && yPosition - yAmount <= yPositionTarget)
            {
                CriteriaMatched = true;
            }

            if (yPositionTarget + yAmount >= yPosition && yPositionTarget - yAmount <= yPosition)
            {
                CriteriaMatched = true;
            }
        }
    }
}
