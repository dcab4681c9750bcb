using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace GameObjects.GameGraphics.Animations
{
    /// <summary>
    /// Where a sprite of an atlas must stand, as an offset from the position of the sprite it acts on
    /// </summary>
    public static class AnimationPositionModifier
    {
        /// <summary>
        /// Offsets by texture name, then by sprite id
        /// </summary>
        public static Dictionary<string, Dictionary<int, Point>> Modifiers = new Dictionary<string, Dictionary<int, Point>>();

        public static Point? GetAnimationPositionModifier(SpriteAtlasHandler handler, int spriteId, GameSprite targetSprite)
        {
            // Looks offsets up by the atlas texture's Name.
            return GetAnimationPositionModifier(handler.Texture.Name, spriteId, null, targetSprite);
        }

        public static Point? GetAnimationPositionModifier(string textureName, int spriteId, GameSprite sprite, GameSprite targetSprite)
        {
            // Null means no offset is registered for this texture and sprite id.
            if (textureName == null || !Modifiers.ContainsKey(textureName) || !Modifiers[textureName].ContainsKey(spriteId))
            {
                return null;
            }
            Point offset = Modifiers[textureName][spriteId];
            // Returns an absolute point; e.g. target at (100, 40) with offset (-8, 4) gives (92,
            // 44).
            return new Point(targetSprite.Position.X + offset.X, targetSprite.Position.Y + offset.Y);
        }
    }
}
