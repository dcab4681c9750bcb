using System;
using GameObjects.GameGraphics;
using GameObjects.GameGraphics.Animations;

namespace GameObjects.GameRules
{
    public class Rule_UpdateAnimationSprite : GameRule
    {


        SpriteAtlasHandler atlasHandler;

        GameSprite gameSprite;


        DateTime nextAnim = DateTime.Now;
        TimeSpan waitTime = new TimeSpan(0, 0, 0, 0, 300);

        public Rule_UpdateAnimationSprite(SpriteAtlasHandler handler, GameSprite sprite)
            :base("RuleUpdateAnimationSprite - " + sprite.GraphicName, "Updates an Animation Image for " + sprite.GraphicName)
        {
            this.atlasHandler = handler;
            this.gameSprite = sprite;
        }


        public Rule_UpdateAnimationSprite(SpriteAtlasHandler handler, AnAnimation animationSprite)
            : base("RuleUpdateAnimationSprite - " + animationSprite.MyGameSprite.GraphicName, "Updates an Animation Image for " + animationSprite.MyGameSprite.GraphicName)
        {
            this.atlasHandler = handler;
            this.gameSprite = animationSprite.MyGameSprite;
        }




        public override void Check()
        {
            CriteriaMatched = false;

                if (nextAnim < DateTime.Now)
                {
                    CriteriaMatched = true;
                    nextAnim = DateTime.Now.Add(waitTime);
                }

        }

        public override void Action()
        {
            if (CriteriaMatched == true)
            {
                gameSprite.ModifySourcePosition(atlasHandler.getNextDestinationRectangle());
                SpriteBatchActions.AddScreenGraphics(gameSprite, false);
                CriteriaMatched = false;
            }

        }
    }








}
