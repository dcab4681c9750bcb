/*
 * Rule that matches when the player's current move is non-null and appears in the allowed list.
 * The list is copied at construction, so later changes to the caller's list do not affect the
 * rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameObjects.GamePlayers;
using GameObjects.GameMoves;

namespace GameObjects.GameMoveRules
{
    public class MRule_CurrentMoveIs : MoveRule
    {
        private GamePlayer Player;
        private List<AMove> AllowedMovesList = new List<AMove>();

        public MRule_CurrentMoveIs(ref GamePlayer p, List<AMove> movesAllowed)
            : base("Rule_CurrentMoveIs - ", "MoveXRule for " + p.Name)
        {
            Player = p;
            AllowedMovesList.AddRange(movesAllowed);
        }

        public override void Check()
        {
            // Resetting first means CriteriaMatched reflects only this check, never an earlier
            // one.
            CriteriaMatched = false;
            if (Player.PlayerAnimation.MyCurrentMove != null && AllowedMovesList.Contains(Player.PlayerAnimation.MyCurrentMove))
            {
                CriteriaMatched = true;
            }
        }
    }
}
