using GameObjects.GameGraphics;

namespace GameObjects.GameItems
{
    /// <summary>
    /// Per-axis direction used by IMove2DDirectionItem. GameBall2 starts both axes as STATIC with
    /// speed 0.
    /// </summary>
    public enum MovingDirectionModifier
    {
        INCREASE,
        DECREASE,
        STATIC
    }

    /// <summary>
    /// An item shown by one sprite: the same as IStaticSpriteItem
    /// </summary>
    public interface IGameSpriteItem : Interfaces.IStaticSpriteItem
    {
    }

    /// <summary>
    /// An item that moves by a speed in a direction on each axis
    /// </summary>
    public interface IMove2DDirectionItem
    {
        MovingDirectionModifier XDirection { get; set; }
        MovingDirectionModifier YDirection { get; set; }
        /// <summary>
        /// Speeds are whole numbers and are kept apart from direction.
        /// </summary>
        int XSpeed { get; set; }
        int YSpeed { get; set; }
    }

    public interface ISpriteAtlasHandlerItem
    {
        SpriteAtlasHandler AtlasHandler { get; set; }
    }
}
