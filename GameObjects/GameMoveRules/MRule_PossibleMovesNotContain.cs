/*
 * Rule that matches when none of the player's possible moves has a name in the banned list. It
 * starts as matched and clears the flag on any name hit, so an empty possible-move list always
 * matches. With possible moves Punch and Kick and the ban list ["Kick"], the result is false.
 */
using System;
using System.Collections.Generic;
using GameObjects.GamePlayers;
using GameObjects.GameMoves;

namespace GameObjects.GameMoveRules
{
    public class MRule_PossibleMovesNotContain : MoveRule
    {
        private GamePlayer Player;
        private List<String> notContainNames;

        public MRule_PossibleMovesNotContain(ref GamePlayer p, String notContainMoveName)
            : base("MRule_PossibleMovesNotContain Name for - " + p.Name, "MRule_PossibleMovesNotContain for " + p.Name)
        {
            Player = p;
            // A single name is wrapped in a one-item list so Check can treat both constructors the
            // same way.
            notContainNames = new List<string> { notContainMoveName };
        }

        public MRule_PossibleMovesNotContain(ref GamePlayer p, List<String> notContainMoveNames)
            : base("MRule_PossibleMovesNotContain Name for - " + p.Name, "MRule_PossibleMovesNotContain for " + p.Name)
        {
            Player = p;
            notContainNames = new List<string>();
            notContainNames.AddRange(notContainMoveNames);
        }

        public override void Check()
        {
            CriteriaMatched = true;
            foreach (AMove move in Player.PlayerAnimation.MovesPossibleList)
            {
                foreach (String s in notContainNames)
                {
                    // String.CompareTo is a culture-sensitive comparison; zero means the names are
                    // equal.
                    if (move.MoveName.CompareTo(s) == 0)
                    {
                        CriteriaMatched = false;
                    }
                }
            }
        }


    }
}
