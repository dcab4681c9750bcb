/*
 * Rule that matches when the player's current move is absent from a copied list of banned moves.
 * There is no null guard: with no current move, the rule matches unless the list holds null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameObjects.GamePlayers;
using GameObjects.GameMoves;

namespace GameObjects.GameMoveRules
{
    public class MRule_CurrentMoveIsNot : MoveRule
    {
        private GamePlayer Player;
        private List<AMove> NotAllowedMovesList;

        public MRule_CurrentMoveIsNot(ref GamePlayer plr, List<AMove> movesNotAllowed)
            : base("Rule_CurrentMoveIsNotList- ", "MoveIsNotListRule for " + plr.Name)
        {
            Player = plr;
            NotAllowedMovesList = new List<AMove>();
            NotAllowedMovesList.AddRange(movesNotAllowed);
        }

        public override void Check()
        {
            CriteriaMatched = false;
            if (!NotAllowedMovesList.Contains(Player.PlayerAnimation.MyCurrentMove))
            {
                CriteriaMatched = true;
            }
        }
    }
}
