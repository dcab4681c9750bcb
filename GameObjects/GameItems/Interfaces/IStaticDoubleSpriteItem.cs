/*
 * Contract for an item with back and front sprites, a vector difference between them, and an
 * integer location setter.
 */
using GameObjects.GameGraphics;

using Microsoft.Xna.Framework;

namespace GameObjects.GameItems.Interfaces {
  public interface IStaticDoubleSpriteItem {
    GameSprite MyBackSprite { get; set; }
    GameSprite MyFrontSprite { get; set; }
    Vector2 SpritesPositionDiff { get; set; }
    void SetSpritesLocation(int x, int y);
  }
}
