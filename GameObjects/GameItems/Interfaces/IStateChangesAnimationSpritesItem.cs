/*
 * Contract for an item holding a sprite atlas, its sprite, two sprite id lists and a sleep time,
 * plus Animate.
 */
using System.Collections.Generic;

using GameObjects.GameGraphics;

namespace GameObjects.GameItems.Interfaces {
  public interface IStateChangesAnimationSpritesItem {
    SpriteAtlasHandler SpriteAtlas { get; set; }
    GameSprite MySprite { get; set; }
    List<int> OnSpriteIds { get; set; }
    List<int> OffSpriteIds { get; set; }
    int AnimationSleepTime { set; get; }
    void Animate();
  }
}
