/*
 * Builds a touchable box for one multiple-choice answer. The TouchItem base creates and registers
 * a box sprite, named by the answer text, at a slot computed from the answer's number; the
 * constructor then lays a text label over it. Layout comes from public static fields, so changing
 * them affects boxes created afterwards. Touching the box does nothing in this class.
 */
using QuizGameFramework.GameManagers;
using GameObjects;
using GameObjects.GameGraphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;

namespace QuizGameFramework.GameObjects
{
    public class TextAnswerTouchItem : TouchItem
    {
        /// <summary>
        /// Loaded from TextureStore once, when the class's statics initialise, so the texture must
        /// be available before this type is first used.
        /// </summary>
        public static Texture2D TextAnswerBoxTexture = TextureStore.GetTexture("NewGameButton");
        public GameText AnswerGameText;

        public static int AnswerBoxStartX = 50;
        /// <summary>
        /// Half the window height, read once at static initialisation; later changes to the window
        /// height are not picked up.
        /// </summary>
        public static int AnswerBoxStartY = global::GameObjects.GameManager.SharedValues.WindowHeight / 2;
        public static int AnswerBoxWidth = 10;
        public static int AnswerBoxHeight = 10;
        public static int AnswerBoxGap = 10;
        public static int AnswerBoxPadding = 10;

        /// <summary>
        /// The sprite name, and therefore the touch-box id that TouchItem registers, is the answer
        /// text itself.
        /// </summary>
        public TextAnswerTouchItem(Answer answer, int answerNumber)
            : 
            base(GetBoxTextureNameFromAnswerString(answer.Text), GetAnswerPoint(answerNumber), TextAnswerBoxTexture)
        {
            // Add the text according to answer
            AddAnswerGameText(answer.Text);
        }

        public static String GetBoxTextureNameFromAnswerString(string answer)
        {
            return answer; 
        }

        public static String GetTextTextureNameFromAnswerString(string answer)
        {
            return "AnswerText_" + answer + "*";
        }

        /// <summary>
        /// Slots stack downwards from AnswerBoxStartY as y = StartY + n × (height + gap). With the
        /// defaults and a 480-pixel window, answer 2 sits at 240 + 2 × 20 = 280, with x at 50.
        /// </summary>
        public static Rectangle GetAnswerRectangle(int answerNumber)
        {
            int numberStartYPos = AnswerBoxStartY + (answerNumber * (AnswerBoxHeight + AnswerBoxGap));
            return new Rectangle(AnswerBoxStartX, numberStartYPos, AnswerBoxWidth, AnswerBoxHeight);
        }

        public static Point GetAnswerPoint(int answerNumber)
        {
            Rectangle rect = GetAnswerRectangle(answerNumber);
            return new Point(rect.X,rect.Y);
        }

        public void AddAnswerGameText(string answerText)
        {
            AnswerGameText = new global::GameObjects.GameGraphics.GameText();
            AnswerGameText.Value = answerText;
            // Relies on sprite already existing, which the base constructor ensures; the label
            // starts AnswerBoxPadding pixels to the right of the box's left edge.
            AnswerGameText.SetTextPosition(sprite.Position.X + AnswerBoxPadding, sprite.Position.Y);
            AnswerGameText.GraphicName = "JUSTTEXT_" + answerText;
            AnswerGameText.TextColour = Color.Red;
            if (global::GameObjects.GameManager.SharedValues.IsSmallestScreen)
            {
                AnswerGameText.Scale = new Vector2(0.7f, 0.7f);
            }
            AnswerGameText.TextFont = QuizGameManager.AnswersFont; 
            // When an additional font is set, the label gets both fonts in a list, with the
            // answers font first.
            if (QuizGameManager.AdditionalFont != null)
            {
                AnswerGameText.TextFonts = new List<SpriteFont> { QuizGameManager.AnswersFont, QuizGameManager.AdditionalFont };
            }
            // The label is registered with SpriteBatchActions, separately from the box sprite that
            // TouchItem registers with SpriteBatchActionsBackup.
            global::GameObjects.GameGraphics.SpriteBatchActions.AddScreenGraphics(AnswerGameText);
        }

        public override void Touched()
        {
        }
    }
}
