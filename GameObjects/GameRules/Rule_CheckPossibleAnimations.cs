/*
 * Rebuilds a player's MovesPossibleList from MovesAvailableList. It keeps only the moves whose
 * entry rules all pass their own Check at that moment. The rebuild runs from both Check and
 * Action, and it is skipped when no moves are available.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using GameObjects.GameScreens;
using GameObjects.GameItems;
using GameObjects.GameSounds;
using GameObjects.GamePlayers;
using GameObjects.GameMoves;

namespace GameObjects.GameRules
{
		public class Rule_CheckPossibleAnimations : GameRule
		{
            private GamePlayer _player;

            public GamePlayer Player
            {
                get
                {
                    return _player;
                }
            }

            public Rule_CheckPossibleAnimations(ref GamePlayer player)
            : base("Check Possible Animations from Available Animations for -" + player.Name , "Check Possible animations for " + player.Name)
            {
                _player = player;
            }

            public Rule_CheckPossibleAnimations(GamePlayer player)
            : base("Check Possible Animations from Available Animations for -" + player.Name, "Check Possible animations for " + player.Name)
            {
                _player = player;
            }

            /// <summary>
            /// CriteriaMatched is always set to true here. The list is rebuilt in Check as well as
            /// in Action, so a Check followed by Action builds it twice from the same rules.
            /// </summary>
            public override void Check()
            {
                CriteriaMatched = true;
                // With a null or empty available list, the previous possible list is left as it
                // was.
                if (Player.PlayerAnimation.MovesAvailableList != null && Player.PlayerAnimation.MovesAvailableList.Count() > 0) {
                    UpdateList();
                }
            }

            /// <summary>
            /// A fresh list is created each time rather than cleared, so anything still holding the
            /// old MovesPossibleList keeps its old contents. Each move's entry rules are checked in
            /// order, stopping at the first that fails; a move with no entry rules is always kept.
            /// </summary>
            public void UpdateList()
            {
                Player.PlayerAnimation.MovesPossibleList = new List<AMove>();

                foreach (AMove m in Player.PlayerAnimation.MovesAvailableList)
                {
                    bool add = true;
                    foreach (MoveRule r in m.MoveEntryRules) {
                        r.Check();
                        if(!r.CriteriaMatched) {
                            add = false;
                            break;
                        }
                    }

                    if (add)
                    {
                        Player.PlayerAnimation.MovesPossibleList.Add(m);
                    }
                }
            }

            public override void Action()
            {
                if (Player.PlayerAnimation.MovesAvailableList != null && Player.PlayerAnimation.MovesAvailableList.Count() > 0)
                {
                    UpdateList();
                }
            }
		}
}
