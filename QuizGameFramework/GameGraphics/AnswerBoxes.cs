/*
 * Builds, positions and tears down the on-screen answer choices for the current question held in
 * QuestionsStore. SetUp picks a layout per QuestionFormat: picture answers become image sprites,
 * and every other format becomes a gold background box with text on top. Boxes are stacked upward
 * from the bottom of the screen, and the option order can be shuffled. Every sprite is registered
 * both as a screen graphic and as a touch box, and the static Pictures and Texts lists keep track
 * of them so Remove can undo both. Remove must run before the next SetUp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using QuizGameFramework.GameManagers;
using QuizGameFramework.GameObjects.Questions;
using GameObjects.GamePlayers.GamePad;

namespace QuizGameFramework.GameGraphics
{
    public static class AnswerBoxes
    {
        /// <summary>
        /// These sizes are worked out once, by static initialisation, from SharedValues and the
        /// window size. Later changes to the window are not reflected unless the fields are
        /// assigned again.
        /// </summary>
        public static int BoxHeight = SharedValues.GetSizedValue(0,50).Y;
        public static int BoxLength = SharedValues.GetSizedValue(310,0).X;
        public static int BoxHeightPicture = SharedValues.WindowWidth / 3;
        public static int BoxLengthPicture = SharedValues.WindowWidth / 3;
        public static int BoxGap = SharedValues.GetSizedValue(0, 20).Y;
        public static int TextGap = SharedValues.GetSizedValue(25,0).X;
        public static bool ShowTextOnPictureAnswer = false;
        public static answerLayout Layout = answerLayout.TOP_TO_BOTTOM;
        
        //positions
        public static int startX = SharedValues.GetSizedValue(10, 0).X;        
        /// <summary>
        /// Static initialisers run in textual order, so BoxHeight must stay declared above this
        /// line; otherwise this would read 0.
        /// </summary>
        public static int startBottomY = SharedValues.WindowHeight - BoxHeight;

        /// <summary>
        /// The slot for answer number n is expected at Pictures[n], because
        /// SetUpPictureAnswerBoxText reads it by index. The list must therefore be empty when SetUp
        /// starts, and exactly one sprite must be added per answer.
        /// </summary>
        public static List<GameSprite> Pictures = new List<GameSprite>();
        public static  List<GameText> Texts = new List<GameText>();

        /// <summary>
        /// Read live from the current question on every call, so the stacking maths always uses
        /// that question's answer count.
        /// </summary>
        public static int numAnswers
        {
            get{ return QuestionsStore.CurrentQuestion.DisplayedAnswers.Count;}
        }

        public static int botScreen
        {
            get { return global::GameObjects.GameGraphics.GameGraphicDevice.GraphicsDeviceManager.GraphicsDevice.Viewport.Height; }
        }

        public static int rightOfScreen
        {
            get { return global::GameObjects.GameGraphics.GameGraphicDevice.GraphicsDeviceManager.GraphicsDevice.Viewport.Width; }
        }

        /// <summary>
        /// Runs once per question after Remove. The loop index is the screen slot. With
        /// RandomAnswerOrder, the answer shown in that slot is taken through a shuffled index list,
        /// so positions stay in order while the content moves.
        /// </summary>
        public static void SetUp()
        {
            if (QuestionsStore.CurrentQuestion.RandomAnswerOrder)
            {
                // Gives a shuffled list of indices 0..Count-1; for example, with 4 answers it is a
                // permutation of 0,1,2,3.
                List<int> rndList = GetRandomOrder(0, QuestionsStore.CurrentQuestion.DisplayedAnswers.Count - 1);
                
                for (int answerNum = 0; answerNum < QuestionsStore.CurrentQuestion.DisplayedAnswers.Count; answerNum++)
                {
                    // The highest/lowest value formats also pass the answer's numeric value. Plain
                    // PICTURE_ANSWER passes only the texture name.
                    switch (QuestionsStore.CurrentQuestion.QuestionFormat)
                    {
                        case QuestionFormat.PICTURE_ANSWER_HIGHEST_VALUE:
                        case QuestionFormat.PICTURE_ANSWER_LOWEST_VALUE:
                            SetUpPictureAnswerBoxPicture(QuestionsStore.CurrentQuestion.DisplayedAnswers[rndList[answerNum]].Answer.Text, QuestionsStore.CurrentQuestion.DisplayedAnswers[rndList[answerNum]].AnswerValue.Value, answerNum);
                            // Optionally writes the answer's value over its picture. This needs
                            // the picture to have been added to Pictures just before.
                            if (ShowTextOnPictureAnswer)
                            {
                                AnswerBoxes.SetUpPictureAnswerBoxText(QuestionsStore.CurrentQuestion.DisplayedAnswers[rndList[answerNum]].AnswerValue.Value.ToString(), answerNum);
                            }
                            break;
                        case QuestionFormat.PICTURE_ANSWER:
                            SetUpPictureAnswerBoxPicture(QuestionsStore.CurrentQuestion.DisplayedAnswers[rndList[answerNum]].Answer.Text, answerNum);
                            break;
                        // Any other format is a text answer. The background must be created first
                        // so that Pictures[answerNum] exists when the text is placed.
                        default:
                            SetUpAnswerBoxBackground(QuestionsStore.CurrentQuestion.DisplayedAnswers[rndList[answerNum]].Answer.Text, answerNum);
                            SetUpPictureAnswerBoxText(QuestionsStore.CurrentQuestion.DisplayedAnswers[rndList[answerNum]].Answer.Text, answerNum);
                            break;
                    }
                }
            }
            else
            {
                for (int answerNum = 0; answerNum < QuestionsStore.CurrentQuestion.DisplayedAnswers.Count; answerNum++)
                {
                    switch(QuestionsStore.CurrentQuestion.QuestionFormat)
                    {
                        case QuestionFormat.PICTURE_ANSWER_HIGHEST_VALUE:
                        case QuestionFormat.PICTURE_ANSWER_LOWEST_VALUE:
                            SetUpPictureAnswerBoxPicture(QuestionsStore.CurrentQuestion.DisplayedAnswers[answerNum].Answer.Text, QuestionsStore.CurrentQuestion.DisplayedAnswers[answerNum].AnswerValue.Value, answerNum);
                            if (ShowTextOnPictureAnswer)
                            {
                                AnswerBoxes.SetUpPictureAnswerBoxText(QuestionsStore.CurrentQuestion.DisplayedAnswers[answerNum].AnswerValue.Value.ToString(), answerNum);
                            }
                            break;
                        case QuestionFormat.PICTURE_ANSWER:
                            SetUpPictureAnswerBoxPicture(QuestionsStore.CurrentQuestion.DisplayedAnswers[answerNum].Answer.Text, answerNum);
                            break;
                        default:
                            SetUpAnswerBoxBackground(QuestionsStore.CurrentQuestion.DisplayedAnswers[answerNum].Answer.Text, answerNum);
                            SetUpPictureAnswerBoxText(QuestionsStore.CurrentQuestion.DisplayedAnswers[answerNum].Answer.Text, answerNum);
                            break;
                    }
                }
            }
        
        }

        /// <summary>
        /// The last answer (revAnswerNum 1) sits at startBottomY, and each earlier answer moves up
        /// by BoxHeightPicture + BoxGap. For example, with 3 answers, answer 0 has revAnswerNum 3
        /// and is raised two steps.
        /// </summary>
        public static void  SetUpPictureAnswerBoxPicture(string textureName, int answerNum)
        {   int revAnswerNum = numAnswers-answerNum;
            int bottomY = startBottomY;

            for (int loop = 1; (loop < revAnswerNum);loop++)
            {
                bottomY -= BoxHeightPicture + BoxGap;
            }


            GameSprite sprite = new GameSprite(textureName, TextureStore.GetTexture(textureName));

            sprite.Position = new Microsoft.Xna.Framework.Rectangle(startX, bottomY, BoxLengthPicture, BoxHeightPicture);
            Pictures.Add(sprite);
            SpriteBatchActions.AddScreenGraphics(sprite);
            // The touch box id is the sprite's GraphicName, built from the texture name, so a
            // touch identifies which picture was chosen.
            GamePlayerTouchBoxes.AddToTouchBoxWithId(sprite, new List<string> { sprite.GraphicName });
        }

        public static void SetUpPictureAnswerBoxPicture(string textureName, double value, int answerNum)
        {
            int revAnswerNum = numAnswers - answerNum;
            int bottomY = startBottomY;

            for (int loop = 1; (loop < revAnswerNum); loop++)
            {
                bottomY -= BoxHeightPicture + BoxGap;
            }

            GameSprite sprite = new GameSprite(textureName, TextureStore.GetTexture(textureName));

            sprite.Position = new Microsoft.Xna.Framework.Rectangle(startX, bottomY, BoxLengthPicture, BoxHeightPicture);
            Pictures.Add(sprite);
            SpriteBatchActions.AddScreenGraphics(sprite);
            GamePlayerTouchBoxes.AddToTouchBoxWithId(sprite, new List<string> { sprite.GraphicName });
        } 

    

        /// <summary>
        /// Unlike the picture layout, the loop starts at 0 and the base is already one step above
        /// the bottom. If botScreen is 800, BoxHeight 50 and BoxGap 20, the last of 3 answers lands
        /// at 800-70-70=660 and the first at 800-70-210=520.
        /// </summary>
        public static void SetUpAnswerBoxBackground(string answerText, int answerNum)
        {
            int revAnswerNum = numAnswers - answerNum;
            int bottomY = botScreen - (BoxHeight+ BoxGap);
            for(int loop=0;(loop < revAnswerNum);loop++)
            {
                bottomY -= (BoxHeight+BoxGap);
            }

            // All text answers share the OverLayBox texture tinted gold. The sprite's name is the
            // answer text, and that name becomes its touch box id.
            GameSprite sprite = new GameSprite(answerText, TextureStore.GetTexture("OverLayBox"));
            sprite.Colour = Microsoft.Xna.Framework.Color.Gold;

            sprite.Position = new Microsoft.Xna.Framework.Rectangle(startX, bottomY, BoxLength, BoxHeight);
            Pictures.Add(sprite);
            SpriteBatchActions.AddScreenGraphics(sprite);
            GamePlayerTouchBoxes.AddToTouchBoxWithId(sprite, new List<string> { sprite.GraphicName });

        }

        /// <summary>
        /// Places text inside the box already stored at Pictures[answerNum]. Despite the name, it
        /// is used for both picture and text answers.
        /// </summary>
        public static void SetUpPictureAnswerBoxText(string answerText, int answerNum)
        {
            GameText text = new GameText();
            text.GraphicName = "TextforAnswer_"+answerText+"*";
            // X is a fixed sized offset, and Y is the box's top plus TextGap. Because CenterOrigin
            // is set, this point is used as the text's centre rather than its corner.
            text.TextPosition = new Microsoft.Xna.Framework.Vector2(SharedValues.GetSizedValue(180,0).X, Pictures[(answerNum)].Position.Y + TextGap);
            
            text.TextFont = QuizGameManager.AnswersFont;
            // When an additional font is loaded, both fonts are given to the text, alongside the
            // single AnswersFont.
            if (QuizGameManager.AdditionalFont != null)
            {
                text.TextFonts = new List<Microsoft.Xna.Framework.Graphics.SpriteFont> {QuizGameManager.AnswersFont, QuizGameManager.AdditionalFont };
            }
            if (SharedValues.IsSmallestScreen)
            {
                text.Scale = new Microsoft.Xna.Framework.Vector2(0.8f, 0.8f);
            }
            text.TextColour = Microsoft.Xna.Framework.Color.Navy;
            text.CenterOrigin = true;
            
            text.Value = answerText;
            Texts.Add(text);
            SpriteBatchActions.AddScreenGraphics(text);
        }

        public static void Display()
        {
            SetUp();          
        }

        /// <summary>
        /// Removes touch boxes only for sprites, since texts were never registered as touch boxes.
        /// </summary>
        public static void Remove()
        {
            foreach (GameSprite pic in Pictures)
            {
                GamePlayerTouchBoxes.RemoveTouchBoxWithId(pic);
                SpriteBatchActions.RemoveScreenGraphics(pic);
            }
            foreach(GameText text in Texts)
            {
                SpriteBatchActions.RemoveScreenGraphics(text);
            }
            // Fresh lists reset the indices so the next SetUp can address Pictures[0] again.
            Pictures = new List<GameSprite>();
            Texts = new List<GameText>();
        }

        /// <summary>
        /// Fills first..last inclusive, then shuffles by repeatedly removing an item at one random
        /// position and reinserting it at another.
        /// </summary>
        static List<int> GetRandomOrder(int first, int last)
        {
            List<int> rndLst = new List<int>();
            for (int loop = first; loop <= last; loop++)
            {
                rndLst.Add(loop);
            }

            //now randomise them
            int swaps = last * 3;
            // The number of moves is last*3. For 4 answers (last=3) that is 9 moves, and for a
            // single answer (last=0) the list is left unchanged.
            for (int loop = 0; loop < swaps; loop++)
            {
                int fromPosition = SharedValues.RandomNumber(0, rndLst.Count);
                int toPosition = SharedValues.RandomNumber(0, rndLst.Count);
                int hold = rndLst[fromPosition];
                rndLst.RemoveAt(fromPosition);
                rndLst.Insert(toPosition, hold);
            }
            return rndLst;
        }
    }
}
