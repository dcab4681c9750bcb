/*
 * Holds two complementary rules that read the player's animation lock flag at every Check.
 * MRule_IsMoveLocked matches when the flag is true, and MRule_NotMoveLocked matches when it is
 * false, so the rules can be paired to gate moves on the lock.
 */
using GameObjects.GameMoves;
using GameObjects.GameRules;
using GameObjects.GamePlayers;

namespace GameObjects.GameMoveRules
{
    public class MRule_IsMoveLocked : MoveRule
    {
        private GamePlayer Player;

        public MRule_IsMoveLocked(ref GamePlayer p) : base("Rule_IsMoveLocked for - " + p.Name, "Rule_IsMoveLocked for " + p.Name)
        {
            Player = p;
        }

        public override void Check()
        {
            CriteriaMatched = false;
            if (Player.PlayerAnimation.MyAnimationLocked == true)
            {
                CriteriaMatched = true;
            }
        }
    }

    /// <summary>
    /// Same shape as the rule above with the test inverted.
    /// </summary>
    public class MRule_NotMoveLocked : MoveRule
    {
        private GamePlayer Player;

        public MRule_NotMoveLocked(ref GamePlayer p)
            : base("Rule_NotMoveLocked for - " + p.Name, "Rule_NotMoveLocked for " + p.Name)
        {
            Player = p;
        }

        public override void Check()
        {
            CriteriaMatched = false;
            if (Player.PlayerAnimation.MyAnimationLocked == false)
            {
                CriteriaMatched = true;
            }
        }
    }
}
