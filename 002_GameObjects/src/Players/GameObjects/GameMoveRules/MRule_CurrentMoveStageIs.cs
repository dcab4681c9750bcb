using System;
using System.Collections.Generic;
using System.Linq;
using GameObjects.GameMoves;
using GameObjects.GameRules;
using GameObjects.GamePlayers;

namespace GameObjects.GameMoveRules
{
    public class MRule_CurrentMoveStageIs : GameRule
    {
        private AMove myCurrentMove;

        private List<AMove> AllowedMovesList = new List<AMove>();

        public MRule_CurrentMoveStageIs(ref GamePlayer p1, List<AMove> movesAllowed)
            : base("Rule_CurrentMoveStageIs - ", "MoveStageIsRule for " + p1.Name)
        {
            myCurrentMove = p1.PlayerAnimation.MyCurrentMove;
            AllowedMovesList.AddRange(movesAllowed);
        }

        public override void Check()
        {
            CriteriaMatched = false;
            if (AllowedMovesList.Contains(myCurrentMove))
            {
                CriteriaMatched = true;
            }
        }

        public override void Action()
        {
        }
    }
}
