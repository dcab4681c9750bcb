/*
 * Lists where a target lies relative to another position: below, above, left or right.
 */
namespace GameObjects.GameMoves {
  public enum TargetPosition {
    TARGET_IS_BELOW,
    TARGET_IS_ABOVE,
    TARGET_IS_LEFT,
    TARGET_IS_RIGHT
  }
}
