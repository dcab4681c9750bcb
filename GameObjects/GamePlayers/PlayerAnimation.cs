/*
 * Holds a player's moves and animation state: the moves available, the current move and its stage,
 * and the animation now playing. Setting the current move also resets the stage to 0. ForceMove
 * relies on that order: it sets the move, then the stage, then takes that stage's animation and
 * starts it. Name lookups record their outcome in RequestedMoveName as a side effect.
 */
using System;
using System.Collections.Generic;

using GameObjects.GameMoveRules;
using GameObjects.GameMoves;
using GameObjects.GameGraphics.Animations;
using Microsoft.Xna.Framework;

namespace GameObjects.GamePlayers
{
    public class PlayerAnimation
    {


        public List<MoveButtonMapping> MoveButtonMappings = new List<MoveButtonMapping>();


        public List<MoveButtonMapping> MoveButtonMappingNoWait = new List<MoveButtonMapping>();




        public List<MovePositionMapping> MovePositionMappingNoWait = new List<MovePositionMapping>();


        public List<AMove> MovesPossibleList = new List<AMove>();






        public List<AMove> MovesAvailableList = new List<AMove>();


        /// <summary>
        /// Builds a new list on each read, in the order of MovesAvailableList. Changes to the
        /// returned list do not touch the moves.
        /// </summary>
        public List<string> MovesAvailableListNames
        {
            get
            {
                List<string> items = new List<string>();

                foreach (AMove item in MovesAvailableList)
                {
                    items.Add(item.MoveName);
                }
                return items;
            }
        }




        AMove myCurrentMove;
        public AMove MyCurrentMove
        {
            get { return myCurrentMove; }
            // The stage is reset before the move is stored, so any new move starts at its first
            // stage.
            set 
            {
                myCurrentMoveStage = 0; 
                myCurrentMove = value; 
            
            }
        }


        public AnAnimation myCurrentAnimation;
        public AnAnimation MyCurrentAnimation
        {
            get { return myCurrentAnimation; }
            set { myCurrentAnimation = value; }
        
        }





        int myCurrentMoveStage = 0;
        public int MyCurrentMoveStage
        {
            get { return myCurrentMoveStage; }
            // Only -1 is rejected, with ArgumentOutOfRangeException. Any other value is stored as
            // given.
            set 
            {
                if (value == -1)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                else
                {
                    myCurrentMoveStage = value; 
                }
            
            }
        }


        /// <summary>
        /// Scans MovesAvailableList in order and returns the first move whose name equals the
        /// argument with a case-sensitive match. On a miss it returns null, and RequestedMoveName
        /// holds the name prefixed with an "Unavailable" message.
        /// </summary>
        public AMove GetMoveByName(string name)
        {
            foreach (AMove item in MovesAvailableList)
            {
                if (item.MoveName.Equals(name))
                {
                    RequestedMoveName = name;
                    return item;
                }      
            
            }
            RequestedMoveName = "Unavailable Move Name Requested:" + name;
            return null;
            
        }






        /// <summary>
        /// Keeps the outcome of the last GetMoveByName call: the matched name, or the "Unavailable"
        /// message.
        /// </summary>
        public string RequestedMoveName = "";


        public List<AnAnimation> myAnimations = new List<AnAnimation>();



        bool myAnimationLocked = false;
        public bool MyAnimationLocked
        {
            get { return myAnimationLocked; }
            set { myAnimationLocked = value; }
        }


        public void ForceMove(string forceMoveName)
        {
            ForceMove(forceMoveName, 0);
        }

        /// <summary>
        /// The name must match an available move, and stage must index into that move's MoveStages.
        /// The move is assigned first because its setter resets the stage; the stage is set after
        /// that so the reset cannot overwrite it.
        /// </summary>
        public void ForceMove(string forceMoveName, int stage)
        {
            MyCurrentMove = GetMoveByName(forceMoveName);
            MyCurrentMoveStage = stage;
            MyCurrentAnimation = MyCurrentMove.MoveStages[stage].StageAnimation;
            MyCurrentAnimation.StartAnimation();
        }


    }
}
