/*
 * Shows a question's text together with a picture loaded from TextureStore. The picture is resized
 * to fit inside Utilites.MaxFixedImagePosition, and it can optionally be tinted and drawn with a
 * bounding box. SetUp builds the text object and clears Picture. A two- or three-argument Display
 * must run before the one-argument Display, which only swaps the texture on the existing Picture.
 */
using System.Collections.Generic;
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using QuizGameFramework.GameManagers;

namespace QuizGameFramework.GameGraphics
{
    public static class QuestionPicture
    {
        public static GameText TextQuestion = new GameText();
        public static GameSprite Picture = new GameSprite();

        public static void SetUp()
        {
            // With no additional font, the single-font constructor is used and the small-screen
            // scale is not applied. Otherwise the text is built field by field and given both
            // fonts.
            if (QuizGameManager.AdditionalFont == null)
            {
                TextQuestion = new GameText("", SharedValues.GetSizedValue(15, 0).X, SharedValues.GetSizedValue(0, 115).Y, GameManagers.QuizGameManager.QuestionFont, Microsoft.Xna.Framework.Color.Blue, false);
            }
            else
            {
                TextQuestion = new GameText();
                TextQuestion.Value = "";
                TextQuestion.TextPosition = new Microsoft.Xna.Framework.Vector2(SharedValues.GetSizedValue(15,0).X, SharedValues.GetSizedValue(0, 115).Y);
                TextQuestion.TextColour = Microsoft.Xna.Framework.Color.Blue;              
                if (SharedValues.IsSmallestScreen)
                {
                    TextQuestion.Scale = new Microsoft.Xna.Framework.Vector2(0.8f, 0.8f);
                }
                TextQuestion.FixedPosition = false;
                TextQuestion.TextFonts = new List<Microsoft.Xna.Framework.Graphics.SpriteFont> { QuizGameManager.QuestionFont,QuizGameManager.AdditionalFont };
                
                
            }
           
            TextQuestion.MaxLength = 30;
           
            // After SetUp there is no picture. Display(string textureName) dereferences Picture,
            // so it needs a full Display call first.
            Picture = null;
            
        }

        /// <summary>
        /// Removes the previous picture and text first, so that repeated calls do not stack
        /// graphics. The text's GraphicName is set to the question itself.
        /// </summary>
        public static void Display(string question, string textureName)
        {
            SpriteBatchActions.RemoveScreenGraphics(Picture);
            SpriteBatchActions.RemoveScreenGraphics(TextQuestion);
            TextQuestion.Value = question;
            TextQuestion.GraphicName = TextQuestion.Value;
            SpriteBatchActions.AddScreenGraphics(TextQuestion);
            Picture = new GameSprite("QuestionPicture*",TextureStore.GetTexture(textureName), 50, 150);
            // The sprite is created at (50,150) and then resized and moved to the rectangle that
            // fits within the maximum image area.
            Microsoft.Xna.Framework.Rectangle newSize = Utilites.GetImageSizeWithinLimits(Utilites.MaxFixedImagePosition, Picture.Position);

            Picture.ModifySpriteSize(newSize.Width, newSize.Height, false);
            Picture.ModifyPosition(newSize.X, newSize.Y);
            

            
            
            // Added straight to the ScreenGraphics list rather than through AddScreenGraphics.
            SpriteBatchActions.ScreenGraphics.Add(Picture);
            
        }

        /// <summary>
        /// Same as the two-argument Display, except the picture is also tinted with the given
        /// colour and drawn with a bounding box.
        /// </summary>
        public static void Display(string question, string textureName,Microsoft.Xna.Framework.Color color)
        {
            SpriteBatchActions.RemoveScreenGraphics(Picture);
            SpriteBatchActions.RemoveScreenGraphics(TextQuestion);
            TextQuestion.Value = question;
            TextQuestion.GraphicName = TextQuestion.Value;
            SpriteBatchActions.AddScreenGraphics(TextQuestion);
            Picture = new GameSprite("QuestionPicture*", TextureStore.GetTexture(textureName), 50, 150);
            Microsoft.Xna.Framework.Rectangle newSize = Utilites.GetImageSizeWithinLimits(Utilites.MaxFixedImagePosition, Picture.Position);

            Picture.ModifySpriteSize(newSize.Width, newSize.Height, false);
            Picture.ModifyPosition(newSize.X, newSize.Y);

            Picture.Colour = color;
            Picture.BoundingBox = true;

          
            SpriteBatchActions.ScreenGraphics.Add(Picture);

        }
        /// <summary>
        /// Keeps the current sprite, text, tint and bounding box, and only changes the texture,
        /// refitting it from the sprite's current Position.
        /// </summary>
        public static void Display(string textureName)
        {
            SpriteBatchActions.RemoveScreenGraphics(Picture);
            Picture.Texture = TextureStore.GetTexture(textureName);
            Microsoft.Xna.Framework.Rectangle newSize = Utilites.GetImageSizeWithinLimits(Utilites.MaxFixedImagePosition, Picture.Position);

            Picture.ModifySpriteSize(newSize.Width,newSize.Height, false);
            Picture.ModifyPosition(newSize.X, newSize.Y);
            SpriteBatchActions.ScreenGraphics.Add(Picture);
           
        }
        public static void Remove()
        {
            SpriteBatchActions.RemoveScreenGraphics(Picture);
            SpriteBatchActions.RemoveScreenGraphics(TextQuestion);
        }
    }
}
