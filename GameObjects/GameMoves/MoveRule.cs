/*
 * An abstract named and described rule, as held in AMove's entry rules. Subclasses implement
 * Check, and CriteriaMatched holds a public yes/no result.
 */
using GameObjects.GamePlayers;

namespace GameObjects.GameMoves
{
    public abstract class MoveRule
    {
        public string RuleName;
        public string RuleDesc;

        public bool CriteriaMatched;

        public abstract void Check();

        public MoveRule(string name, string desc)
        {
            this.RuleName = name;
            this.RuleDesc = desc;
        }
    }
}
