/*
 * Redraws every player's energy bar on each pass so the bars land over what was drawn earlier.
 * Check always matches, and Action skips null players and players without an energy bar.
 */
using System;
using GameObjects.GameManager;
namespace GameObjects.GameRules
{
    public class Rule_KeepPlayerEnergyOnTop : GameRule
    {
        public Rule_KeepPlayerEnergyOnTop():base("Rule_KeepPlayerEnergyOnTop", "Rule_KeepPlayerEnergyOnTop")
        {
        }

        public override void Check()
        {
            CriteriaMatched = true;

        }
        public override void Action()
        {
            if (CriteriaMatched == true)
            {
                foreach (var player in SharedValues.Players)
                {
                    if (player != null)
                    {
                        if (player.EnergyBar != null)
                        {
                            player.EnergyBar.Draw();
                        }
                    }
                }
                CriteriaMatched = false;
            }
        }
    }
}
