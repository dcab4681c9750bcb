/*
 * Lists movement rule options: plain X or Y moves and several MoveUntilReach variants.
 */
using Microsoft.Xna.Framework;


namespace GameObjects.GameMoves {
  public enum MoveRuleOptions {
    MoveX,
    MoveY,
    MoveUntilReachRingY,
    MoveUntilReachHeightY,
    MoveUntilReachOutsideFloorY,
    MoveUntilReachLengthX,
    MoveUntilReachXLoc,
    MoveUntilReachYLoc,
  }
}
