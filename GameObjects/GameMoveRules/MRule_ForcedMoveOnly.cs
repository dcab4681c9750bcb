/*
 * Rule whose Check always clears CriteriaMatched, so it never matches.
 */
using GameObjects.GameMoves;

namespace GameObjects.GameMoveRules
{
    public class MRule_ForcedMoveOnly : MoveRule
    {
        public MRule_ForcedMoveOnly() : base("MRule_ForcedMoveOnly", "MRule_ForcedMoveOnly")
        {
        }

        public override void Check()
        {
            CriteriaMatched = false;
        }
    }
}
