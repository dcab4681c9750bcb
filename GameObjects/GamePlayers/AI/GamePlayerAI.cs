/*
 * Picks a random number in MakeDecision and, in ActionDecision, uses it once to force one of the
 * player's possible moves; the abstract base holds only a name and these two hooks. MakeDecision
 * must run before each ActionDecision, or ActionDecision does nothing.
 */
using GameObjects.GameManager;

namespace GameObjects.GamePlayers.AI
{
    public class AI_RandomNumbers : GamePlayerAI
    {
        GamePlayer Player;
        public int CurrentNumber = 0;
        private int? NextNumber;

        public AI_RandomNumbers(GamePlayer player) : base("AI_RandomNumbers")
        {
            this.Player = player;
        }

        /// <summary>
        /// Without a player, ActionDecision still stores CurrentNumber but never forces a move.
        /// </summary>
        public AI_RandomNumbers() : base("AI_RandomNumbers")
        {
            
        }

        public override void MakeDecision()
        {
            NextNumber = SharedValues.RandomNumber(0, 10);
        }

        public override void ActionDecision()
        {
            if (NextNumber != null)
            {
                CurrentNumber = (int)NextNumber;
                // Clearing the pending number means each draw drives at most one action.
                NextNumber = null;

                // the number picks the player's next move among those possible, once its move is over
                if (Player != null && Player.PlayerAnimation.MovesPossibleList.Count > 0 &&
                    (Player.PlayerAnimation.MyCurrentMove == null || Player.PlayerAnimation.MyCurrentAnimation.Finished))
                {
                    // The modulo keeps the index inside the list: a number of 7 with 3 possible
                    // moves selects index 7 % 3 = 1.
                    Player.PlayerAnimation.ForceMove(Player.PlayerAnimation.MovesPossibleList[CurrentNumber % Player.PlayerAnimation.MovesPossibleList.Count].MoveName);
                }
            }
        }
    }

    public abstract class GamePlayerAI
    {
        public string AIName = "DefaultAI";

        public GamePlayerAI(string aiName)
        {
            AIName = aiName;
        }

        public abstract void MakeDecision();

        public abstract void ActionDecision();
    }
}
