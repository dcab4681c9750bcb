/*
 * Runs MakeDecision on the AI of one player, of a fixed list of players, or of every player in
 * SharedValues.Players, in the same way Rule_ManageAIActions runs ActionDecision. Check calls
 * Action directly instead of setting CriteriaMatched. The constructor used picks the group, and a
 * single player wins over a list.
 */
using System;
using System.Collections.Generic;
using GameObjects.GamePlayers;
using GameObjects.GameManager;
namespace GameObjects.GameRules
{
    public class Rule_ManageAIDecisions:GameRule
    {
        private GamePlayer playerToCheck;
        private List<GamePlayer> playersToCheck;

        public Rule_ManageAIDecisions() : base("Rule_ManageAIDecisions", "Managing AI For all GamePlayers with AI Not Null")
        {}

        public Rule_ManageAIDecisions(ref GamePlayer player) : base("Rule_ManageAIDecisions", "Managing AI For Single GamePlayer- " + player.Name) 
        {
            playerToCheck = player;
        }

        public Rule_ManageAIDecisions(List<GamePlayer> players) : base("Rule_ManageAIDecisions", "Managing AI For List of GamePlayers")
        {
            // Copying the list means later changes to the caller's list have no effect on which
            // players decide.
            playersToCheck = new List<GamePlayer>();
            playersToCheck.AddRange(players);
        }

        public override void Check()
        {

            if (playerToCheck != null || playersToCheck != null)
            {
                Action();
            }
            else
            {
                // The search stops at the first shared player with an AI, so Action runs once per
                // Check. That single call then asks every player with an AI to decide.
                foreach (GamePlayer player in SharedValues.Players)
                {
                    if (player.GameAI != null)
                    {
                        Action();
                        break;
                    }
                }
            }
        }
        public override void Action()
        {
            // Players whose GameAI is null are skipped in every mode.
            if (playerToCheck != null)
            {
                if (playerToCheck.GameAI != null)
                {
                    playerToCheck.GameAI.MakeDecision();
                }

            }
            else if (playersToCheck != null)
            {
                foreach (GamePlayer player in playersToCheck)
                {
                    if (player.GameAI != null)
                    {
                        player.GameAI.MakeDecision();
                    }
                }
            }
            else
            {
                foreach (GamePlayer player in SharedValues.Players)
                {
                    if (player.GameAI != null)
                    {
                        player.GameAI.MakeDecision();
                    }
                }
            }
        }

    }
}
