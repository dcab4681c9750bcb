/*
 * Runs ActionDecision on the AI of one player, of a fixed list of players, or of every player in
 * SharedValues.Players. Check does not set CriteriaMatched; it calls Action itself, so the AI acts
 * during the check pass. The constructor used decides the group, and a single player takes
 * priority over a list.
 */
using System;
using System.Collections.Generic;
using GameObjects.GamePlayers;
using GameObjects.GameManager;
namespace GameObjects.GameRules
{
    public class Rule_ManageAIActions:GameRule
    {
        private GamePlayer playerToCheck;
        private List<GamePlayer> playersToCheck;

        public Rule_ManageAIActions() : base("Rule_ManageAIActions", "Managing AI For all GamePlayers with AI Not Null")
        {}

        public Rule_ManageAIActions(ref GamePlayer player) : base("Rule_ManageAIActions", "Managing AI For Single GamePlayer- " + player.Name) 
        {
            playerToCheck = player;
        }

        public Rule_ManageAIActions(List<GamePlayer> players) : base("Rule_ManageAIActions", "Managing AI For List of GamePlayers")
        {
            // The list is copied, so later additions to or removals from the caller's list are not
            // seen.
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
                // With no player or list stored, Action runs only if some shared player has an AI.
                // The break makes it run once rather than once per such player, and Action itself
                // then visits every player with an AI.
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
            // A stored single player is handled alone; the list and the shared players are then
            // ignored.
            if (playerToCheck != null)
            {
                if (playerToCheck.GameAI != null)
                {
                    playerToCheck.GameAI.ActionDecision();
                }

            }
            else if (playersToCheck != null)
            {
                foreach (GamePlayer player in playersToCheck)
                {
                    if (player.GameAI != null)
                    {
                        player.GameAI.ActionDecision();
                    }
                }
            }
            else
            {
                foreach (GamePlayer player in SharedValues.Players)
                {
                    if (player.GameAI != null)
                    {
                        player.GameAI.ActionDecision();
                    }
                }
            }
        }

    }
}
