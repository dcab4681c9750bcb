/*
 * Lists the actions a screen transition can take: add, remove, or none.
 */
using Microsoft.Xna.Framework;

namespace GameObjects.GameScreens.ScreenTransitions {
  public enum TransitionAction {
    ADD,
    REMOVE,
    NONE
  }
}
