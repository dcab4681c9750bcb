/*
 * Advances a sprite's image at most once every 300 ms. With only a sprite, each step moves its
 * source rectangle to the atlas handler's next rectangle. With an animation, each step advances
 * one frame, and the last frame leads back to StartAnimation. Each step also adds the sprite to
 * the screen graphics again.
 */
using System;
using GameObjects.GameGraphics;
using GameObjects.GameGraphics.Animations;

namespace GameObjects.GameRules
{
    public class Rule_UpdateAnimationSprite : GameRule
    {


        SpriteAtlasHandler atlasHandler;
        AnAnimation animation;

        GameSprite gameSprite;


        /// <summary>
        /// Starts at construction time, so the first Check after any elapsed time matches.
        /// </summary>
        DateTime nextAnim = DateTime.Now;
        TimeSpan waitTime = new TimeSpan(0, 0, 0, 0, 300);

        public Rule_UpdateAnimationSprite(SpriteAtlasHandler handler, GameSprite sprite)
            :base("RuleUpdateAnimationSprite - " + sprite.GraphicName, "Updates an Animation Image for " + sprite.GraphicName)
        {
            this.atlasHandler = handler;
            this.gameSprite = sprite;
        }


        /// <summary>
        /// animationSprite.MyGameSprite must not be null, because the base call reads its
        /// GraphicName.
        /// </summary>
        public Rule_UpdateAnimationSprite(SpriteAtlasHandler handler, AnAnimation animationSprite)
            : base("RuleUpdateAnimationSprite - " + animationSprite.MyGameSprite.GraphicName, "Updates an Animation Image for " + animationSprite.MyGameSprite.GraphicName)
        {
            this.atlasHandler = handler;
            this.gameSprite = animationSprite.MyGameSprite;
            this.animation = animationSprite;
        }




        public override void Check()
        {
            CriteriaMatched = false;

                if (nextAnim < DateTime.Now)
                {
                    CriteriaMatched = true;
                    // The next deadline counts from this firing, not from the old deadline, so a
                    // late Check shifts the schedule. For example, a firing at 0 ms allows the
                    // next after 300 ms; if that Check comes at 450 ms, the one after waits past
                    // 750 ms.
                    nextAnim = DateTime.Now.Add(waitTime);
                }

        }

        public override void Action()
        {
            if (CriteriaMatched == true)
            {
                // animation is null only when the sprite-only constructor was used.
                if (animation == null)
                {
                    gameSprite.ModifySourcePosition(atlasHandler.getNextDestinationRectangle());
                }
                else if (animation.CurrentSpriteId == animation.MySpriteIdList.Count - 1)
                {
                    // the animation's frames, from its first again after its last
                    animation.StartAnimation();
                }
                else
                {
                    // Reached while CurrentSpriteId is below the last index. With four frames, ids
                    // 0 to 2 advance here and id 3 restarts the animation.
                    animation.UpdateMyDisplayedSprite();
                }
                SpriteBatchActions.AddScreenGraphics(gameSprite, false);
                CriteriaMatched = false;
            }

        }
    }








}
