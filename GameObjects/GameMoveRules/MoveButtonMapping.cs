/*
 * A plain data record: pressing Button while in CurrentMove, optionally at CurrentStage, leads to
 * NewMove, optionally at NewMoveStage. The onlyRequiredButtonsPressed flag goes with each mapping.
 * Eight constructors cover the combinations, and anything not passed keeps its default: null
 * stages and a false flag.
 */
using GameObjects.GamePlayers.GamePad;
using GameObjects.GamePlayers;
using GameObjects.GameRules;
using Microsoft.Xna.Framework.Input;

namespace GameObjects.GameMoveRules
{
    public class MoveButtonMapping
    {
        /// <summary>
        /// A default of A is set here, but every constructor overwrites it.
        /// </summary>
        public GamePadButton Button = GamePadButton.A;
        public string CurrentMove;
        /// <summary>
        /// A null stage means no stage was given for this mapping.
        /// </summary>
        public int? CurrentStage;
        public string NewMove;
        public int? NewMoveStage;
        /// <summary>
        /// Stays false unless a constructor taking the bool is used.
        /// </summary>
        public bool onlyRequiredButtonsPressed;

        public MoveButtonMapping(GamePadButton button, string curMove, string newMove)
        {
            Button = button;
            CurrentMove = curMove;
            NewMove = newMove;
        }

        public MoveButtonMapping(GamePadButton button, string curMove, string newMove, int? newMoveStage)
        {
            Button = button;
            CurrentMove = curMove;
            NewMove = newMove;
            NewMoveStage = newMoveStage;
        }

        /// <summary>
        /// Where the nullable int sits decides its meaning: placed before newMove it fills
        /// CurrentStage, and placed after it fills NewMoveStage.
        /// </summary>
        public MoveButtonMapping(GamePadButton button, string curMove, int? curStage, string newMove)
        {
            Button = button;
            CurrentMove = curMove;
            CurrentStage = curStage;
            NewMove = newMove;
        }

        public MoveButtonMapping(GamePadButton button, string curMove, int? curStage, string newMove, int? newMoveStage)
        {
            Button = button;
            CurrentMove = curMove;
            CurrentStage = curStage;
            NewMove = newMove;
            NewMoveStage = newMoveStage;
        }

        public MoveButtonMapping(GamePadButton button, string curMove, string newMove, bool onlyButtonsPressed)
        {
            Button = button;
            CurrentMove = curMove;
            NewMove = newMove;
            onlyRequiredButtonsPressed = onlyButtonsPressed;
        }

        public MoveButtonMapping(GamePadButton button, string curMove, string newMove, int? newMoveStage, bool onlyButtonsPressed)
        {
            Button = button;
            CurrentMove = curMove;
            NewMove = newMove;
            NewMoveStage = newMoveStage;
            onlyRequiredButtonsPressed = onlyButtonsPressed;
        }

        public MoveButtonMapping(GamePadButton button, string curMove, int? curStage, string newMove, bool onlyButtonsPressed)
        {
            Button = button;
            CurrentMove = curMove;
            CurrentStage = curStage;
            NewMove = newMove;
            onlyRequiredButtonsPressed = onlyButtonsPressed;
        }

        /// <summary>
        /// The only overload that sets every field; the others are subsets of it.
        /// </summary>
        public MoveButtonMapping(GamePadButton button, string curMove, int? curStage, string newMove, int? newMoveStage, bool onlyButtonsPressed)
        {
            Button = button;
            CurrentMove = curMove;
            CurrentStage = curStage;
            NewMove = newMove;
            NewMoveStage = newMoveStage;
            onlyRequiredButtonsPressed = onlyButtonsPressed;
        }
    }
}
