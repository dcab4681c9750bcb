/*
 * Raises the energy of every player that has an energy bar by a fixed amount once per refill
 * interval, using wall-clock time rather than game time.
 */
using System;
using GameObjects.GameGraphics;
using GameObjects.GamePlayers;
using GameObjects.GameItems;
using Microsoft.Xna.Framework;

namespace GameObjects.GameRules
{
    public class Rule_AllPlayerEnergyAutoRefil : GameRule
    {
        TimeSpan RefilTimeSpan = new TimeSpan(0);
        int IncreasePercent = 0;
        /// <summary>
        /// Starts at construction time, so the first refill is due on the first Check after the
        /// rule is created.
        /// </summary>
        DateTime NextRefil = DateTime.Now;
        
        public Rule_AllPlayerEnergyAutoRefil(TimeSpan refilTimeSpan, int increasePercent)
            : base("Rule_AllPlayerEnergyAutoRefil", "Rule_AllPlayerEnergyAutoRefil")
        {
            this.RefilTimeSpan = refilTimeSpan;
            this.IncreasePercent = increasePercent;
        }

        public override void Check()
        {
            this.CriteriaMatched = false;

            if (NextRefil < DateTime.Now)
            {
                this.CriteriaMatched = true;
            }
        }

        public override void Action()
        {
            if (CriteriaMatched == true)
            {
                foreach (GamePlayer p in GameManager.SharedValues.Players)
                {
                    if (p != null)
                    {
                        if (p.EnergyBar != null)
                        {
                            p.Energy += IncreasePercent;
                            // The next due time moves forward only when a player with an energy
                            // bar is found. With no such player, Check keeps matching on every
                            // call.
                            NextRefil = DateTime.Now + RefilTimeSpan;
                        }
                    }
                }
                this.CriteriaMatched = false;
            }
        }
    }
}
