/*
 * Matches when the player's current move is in the copied list, comparing move objects. Unlike the
 * name and move rules, there is no null check, so a null move matches only if the list holds null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameObjects.GameMoves;
using GameObjects.GameRules;
using GameObjects.GamePlayers;

namespace GameObjects.GameMoveRules
{
    public class MRule_CurrentMoveStageIs : MoveRule
    {
        private GamePlayer player;

        private List<AMove> AllowedMovesList = new List<AMove>();

        public MRule_CurrentMoveStageIs(ref GamePlayer p1, List<AMove> movesAllowed)
            : base("Rule_CurrentMoveStageIs - ", "MoveStageIsRule for " + p1.Name)
        {
            player = p1;
            AllowedMovesList.AddRange(movesAllowed);
        }

        public override void Check()
        {
            CriteriaMatched = false;
            if (AllowedMovesList.Contains(player.PlayerAnimation.MyCurrentMove))
            {
                CriteriaMatched = true;
            }
        }
    }
}
