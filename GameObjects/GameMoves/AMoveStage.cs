using System;
using GameObjects.GameGraphics.Animations;
using Microsoft.Xna.Framework;

namespace GameObjects.GameMoves
{
    public class AMoveStage
    {
        /// <summary>
        /// This is the animation that will be added to the player
        /// and used to animate the polygon
        /// </summary>
        public AnAnimation StageAnimation;

        /// <summary>
        /// This is how much to move the entire player by per cycle of the animation
        /// If you set the animation for 5 mils, every 5 mils the player will move by the
        /// amount you set int StageMoveAmount.
        /// You have negative values etc etc.
        /// </summary>
        public Vector3 StageMoveAmount;

        /// <summary>
        /// This is how fast to move the stage - this is the time the move stage
        /// will take to complete
        /// </summary>
        public TimeSpan StageAnimationSpeed;
        public string MoveStageId;

        public override string ToString()
        {
            return this.MoveStageId;
        }

        /// <summary>
        /// This constructor leaves StageAnimation null, StageAnimationSpeed at TimeSpan.Zero and
        /// StageMoveAmount at the zero vector.
        /// </summary>
        public AMoveStage(string moveStageId)
        {
            this.MoveStageId = moveStageId;
        }


        /// <summary>
        /// Only the value the argument holds now is stored. Reassigning the caller's variable later
        /// does not change StageAnimation.
        /// </summary>
        public void SetStageAnimation(ref AnAnimation animation)
        {
            this.StageAnimation = animation;
        }

        /// <summary>
        /// StageAnimation stays null until SetStageAnimation is called.
        /// </summary>
        public AMoveStage(string moveStageId, TimeSpan speed, Vector3 moveAmount)
        {
            this.MoveStageId = moveStageId;
            this.StageAnimationSpeed = speed;
            // Vector3 is a value type, so the stage keeps its own copy whether built field by
            // field or assigned directly.
            this.StageMoveAmount = new Vector3(moveAmount.X, moveAmount.Y, moveAmount.Z);
        }

        /// <summary>
        /// Behaves the same as the non-ref overload, but the caller must pass a variable.
        /// </summary>
        public AMoveStage(string moveStageId,
            ref AnAnimation animation,
            TimeSpan speed,
            Vector3 moveAmount)
        {
            this.MoveStageId = moveStageId;
            this.StageAnimation = animation;
            this.StageAnimationSpeed = speed;
            this.StageMoveAmount = new Vector3(moveAmount.X, moveAmount.Y, moveAmount.Z);
        }

        public AMoveStage(string moveStageId,
            AnAnimation animation,
            TimeSpan speed,
            Vector3 moveAmount)
        {
            this.MoveStageId = moveStageId;
            this.StageAnimation = animation;
            this.StageAnimationSpeed = speed;
            this.StageMoveAmount = new Vector3(moveAmount.X, moveAmount.Y, moveAmount.Z);
        }
    }


}
