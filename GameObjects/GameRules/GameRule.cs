/*
 * Base for a rule polled each frame: Check decides whether CriteriaMatched should be set, Action
 * carries out its effect, and RemoveMe asks GameRuleManager to drop the rule after its action
 * pass.
 */
using System;

namespace GameObjects.GameRules
{
    public abstract class GameRule
    {
        private string _name;
        private string _description;
        public bool RemoveMe = false;

        public string Name { get { return _name; } }
        public string Description { get { return _description; } }
        public bool Active { get; set; }
        public bool CriteriaMatched { get; set; }

        public GameRule(string name, string description)
        {
            _name = name;
            _description = description;
        }

        public abstract void Check();

        public abstract void Action();
    }
}
