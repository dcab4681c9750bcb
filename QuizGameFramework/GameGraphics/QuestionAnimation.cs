/*
 * Shows a question as text above an animated picture cut from a sprite atlas. Display fits the
 * picture inside Utilites.MaxFixedImagePosition, registers a before-update rule that advances the
 * animation, and adds a temporary rule that keeps the picture size. SetUp creates the question
 * text and must run first. Remove takes down the graphics and the update rule.
 */
using System.Collections.Generic;
using GameObjects.GameGraphics;
using GameObjects.GameRules;
using QuizGameFramework.GameRules;

namespace QuizGameFramework.GameGraphics
{
    public static class QuestionAnimation
    {
        public static GameText TextQuestion = new GameText();
        public static  GameSprite Picture;
        public static SpriteAtlasHandler AtlasHandler;

        public static Rule_UpdateAnimationSprite UpdateAnimationRule;

        public static void SetUp()
        {
            // Position and font are set at fixed, unscaled coordinates, unlike the sized values
            // used by QuestionPicture.
            TextQuestion = new GameText("", 15, 115, GameManagers.QuizGameManager.QuestionFont, Microsoft.Xna.Framework.Color.Blue,false);   
            TextQuestion.MaxLength = 30;      
            
        }

        public static void Display(string question, string spriteAtlastextureName, int rows, int columns, int animSpeed , List<int> spriteIdList)
        {
            SpriteBatchActions.RemoveScreenGraphics(TextQuestion);
            TextQuestion.Value = question;
            // The question text doubles as the graphic's name.
            TextQuestion.GraphicName = TextQuestion.Value;
            SpriteBatchActions.AddScreenGraphics(TextQuestion);
            // The atlas texture is split into the given rows and columns.
            AtlasHandler = new SpriteAtlasHandler(TextureStore.GetTexture(spriteAtlastextureName), rows, columns);
            Picture = new GameSprite("QuestionAnimationPicture*",AtlasHandler.Texture, 50, 200);
            // Computes a rectangle that fits the sprite's size within the fixed maximum image
            // area, then applies its position and size to the picture.
            Microsoft.Xna.Framework.Rectangle newSize = Utilites.GetImageSizeWithinLimits(Utilites.MaxFixedImagePosition, Picture.Position);

            Picture.ModifyPosition(newSize.X, newSize.Y);
            Picture.ModifySpriteSize(newSize.Width, newSize.Height);
            Picture.Position = Utilites.GetImageSizeWithinLimits(Utilites.MaxFixedImagePosition, Picture.Position);
            // The picture is marked as fixed-position.
            Picture.FixedPosition = true;
     
           
            AtlasHandler.UseOverrideValues = true;

            UpdateAnimationRule = new Rule_UpdateAnimationSprite(AtlasHandler, Picture);
            // The update rule runs before each update and is unregistered in Remove.
            GameRuleManager.AddBeforeUpdateRule(UpdateAnimationRule);
            GameManagers.QuizGameManager.AddTemporaryRule(new Rule_KeepPictureSize(Picture));
            SpriteBatchActions.AddScreenGraphics(Picture,false);
        }

        /// <summary>
        /// Call only after Display, since it uses the Picture and UpdateAnimationRule that Display
        /// created.
        /// </summary>
        public static void Remove()
        {
            SpriteBatchActions.RemoveScreenGraphics(TextQuestion);
            SpriteBatchActions.RemoveScreenGraphics(Picture);
            GameRuleManager.RemoveBeforeUpdateRule(UpdateAnimationRule);
            if (Picture != null)
            SpriteBatchActions.RemoveScreenGraphics( Picture);

        }
    }
}
