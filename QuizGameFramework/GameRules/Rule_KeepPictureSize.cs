/*
 * Stores a sprite and a size computed by Utilites.GetImageSizeWithinLimits from the sprite's
 * position and a fixed maximum area. The rule matches on every check, but its Action changes
 * nothing.
 */
using Microsoft.Xna.Framework;
using GameObjects.GameGraphics;
using GameObjects.GameRules;
using GameObjects.GameManager;
using QuizGameFramework.GameGraphics;


namespace QuizGameFramework.GameRules
{
    public class Rule_KeepPictureSize : GameRule
    {
        private GameSprite Sprite;
        private Rectangle Required;

        public Rule_KeepPictureSize(GameSprite sprite)
            : base("Rule_KeepPictureSize", "Rule_KeepPictureSize")
        {
            Sprite = sprite;
            // The size is computed once, from the sprite's position at construction.
            Required = Utilites.GetImageSizeWithinLimits(Utilites.MaxFixedImagePosition, Sprite.Position);
        }

        public override void Check()
        {
            this.CriteriaMatched = true;
        }

        public override void Action()
        {
        }
    }
}
