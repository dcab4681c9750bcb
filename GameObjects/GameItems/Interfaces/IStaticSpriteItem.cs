/*
 * Contract for an item that exposes one readable and settable sprite.
 */
using GameObjects.GameGraphics;

namespace GameObjects.GameItems.Interfaces {
  public interface IStaticSpriteItem {
    GameSprite MySprite { get; set; }
  }
}
