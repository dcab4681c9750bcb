/*
 * Rule that matches by move name rather than by move object. The player's current move must be
 * non-null, and its MoveName must be one of the copied names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameObjects.GamePlayers;
using GameObjects.GameMoves;

namespace GameObjects.GameMoveRules
{
    public class MRule_CurrentMoveNameIs : MoveRule
    {
        private GamePlayer Player;
        private List<String> AllowedMovesNameList = new List<String>();

        public MRule_CurrentMoveNameIs(ref GamePlayer p, List<String> movesAllowed)
            : base("Rule_CurrentMoveIsString List for - " + p.Name, "MoveIsStringRule for " + p.Name + " : " + DisplayStringListAsString(movesAllowed))
        {
            Player = p;
            AllowedMovesNameList.AddRange(movesAllowed);
        }

        public override void Check()
        {
            CriteriaMatched = false;
            if (Player.PlayerAnimation.MyCurrentMove != null && AllowedMovesNameList.Contains(Player.PlayerAnimation.MyCurrentMove.MoveName))
            {
                CriteriaMatched = true;
            }
        }

        /// <summary>
        /// This must be static because it is called inside the base constructor call, before the
        /// instance exists. For example, ["Punch", "Kick"] gives "Punch,Kick", and an empty list
        /// gives "" because nothing is trimmed.
        /// </summary>
        public static String DisplayStringListAsString(List<String> lst)
        {
            String allowedMovesList = "";
            foreach (String str in lst)
                allowedMovesList += str + ",";

            if (allowedMovesList.Length > 0)
                allowedMovesList = allowedMovesList.Remove(allowedMovesList.Length - 1);

            return allowedMovesList;
        }
    }
}
