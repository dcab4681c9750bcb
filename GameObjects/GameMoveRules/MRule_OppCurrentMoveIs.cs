/*
 * Rule that checks the opposing player's current move, found through Player.TargetPlayer at each
 * Check, so it follows a change of target. It matches against move objects or against move names.
 * Each constructor fills only one of the two lists, and the other stays empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameObjects.GameMoves;
using GameObjects.GamePlayers;

namespace GameObjects.GameMoveRules
{
    public class MRule_OppCurrentMoveIs : MoveRule
    {
        private GamePlayer Player;
        private List<AMove> AllowedMovesList = new List<AMove>();
        private List<String> AllowedMoveNamesList = new List<String>();

        //Rule - Target Current Move is
        public MRule_OppCurrentMoveIs(ref GamePlayer plr, List<AMove> movesAllowed)
            : base(plr + "Rule_CurrentMoveIs - for TargetWrestler", plr + "Rule_CurrentMoveIs - for TargetWrestler")
        {
            Player = plr;
            AllowedMovesList.AddRange(movesAllowed);
        }

        public MRule_OppCurrentMoveIs(ref GamePlayer plr, List<String> moveNamesAllowed)
            : base(plr + "Rule_CurrentMoveIs - for TargetWrestler", plr + "Rule_CurrentMoveIs - for TargetWrestler")
        {
            Player = plr;
            AllowedMoveNamesList.AddRange(moveNamesAllowed);
        }

        /// <summary>
        /// Each test only sets the flag to true, so the order does not matter and a hit in either
        /// list is enough.
        /// </summary>
        public override void Check()
        {
            CriteriaMatched = false;

            GamePlayer player = Player.TargetPlayer;

            if (player.PlayerAnimation.MyCurrentMove != null && AllowedMovesList.Contains(player.PlayerAnimation.MyCurrentMove))
            {
                CriteriaMatched = true;
            }

            if (player.PlayerAnimation.MyCurrentMove != null && AllowedMoveNamesList.Contains(player.PlayerAnimation.MyCurrentMove.MoveName))
            {
                CriteriaMatched = true;
            }

        }
    }
}
