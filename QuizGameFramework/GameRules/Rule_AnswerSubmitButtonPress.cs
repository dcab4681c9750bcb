/*
 * Watches the first player's pressed control ids for the submit button's graphic name and, when it
 * is found, submits the text held by a GameText. The three constructors choose where the button
 * name and text come from: an explicit sprite and text, the shared submit button with the keyboard
 * output text, or the shared submit button with a supplied text. Action clears the match flag,
 * removes the temporary rules and submits the text's Value as it stands when Action runs.
 */
using Microsoft.Xna.Framework;
using System.Collections.Generic;
using System.Linq;
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using GameObjects.GameRules;
using GameObjects.GamePlayers;
using QuizGameFramework.GameGraphics;
using QuizGameFramework.GameManagers;

namespace QuizGameFramework.GameRules
{
    public class Rule_AnswerSubmitButtonPress : GameRule
    {
        private GameText AnswerText;
        private string SubmitButtonName = "";

        public Rule_AnswerSubmitButtonPress(GameSprite submitButton, GameText answerText)
            : base("Rule_AnswerSubmitButtonPress", "Checks if the submit button is pressed")
        {
            SubmitButtonName = submitButton.GraphicName;
            AnswerText = answerText;
        }

        public Rule_AnswerSubmitButtonPress()
            : base("Rule_AnswerSubmitButtonPress", "Checks if the submit button is pressed")
        {
            SubmitButtonName = SubmitAnswerButton.Button.GraphicName;
            AnswerText = global::GameObjects.GamePlayers.Keyboard.KeyboardOutputText.Text;
        }

        public Rule_AnswerSubmitButtonPress(ref GameText answerText)
            : base("Rule_AnswerSubmitButtonPress", "Checks if the submit button is pressed")
        {
            SubmitButtonName = SubmitAnswerButton.Button.GraphicName;
            AnswerText = answerText;
        }

        public override void Check()
        {
            this.CriteriaMatched = false;

            List<string> pressedIds = SharedValues.Players[0].GamePad.GetPressedIds();
            if (pressedIds != null && pressedIds.Count > 0)
            {
                foreach (string pressedId in pressedIds)
                {
                    // The equal length and Contains test together require an exact match with the
                    // button name.
                    if (pressedId.Length == SubmitButtonName.Length && pressedId.Contains(SubmitButtonName))
                    {
                        this.CriteriaMatched = true;
                    }
                }
            }
        }

        public override void Action()
        {
            if (this.CriteriaMatched == true)
            {
                // The flag is cleared before submitting, so one press is submitted only once
                // unless a new Check matches again.
                CriteriaMatched = false;
                QuizGameManager.RemoveTemporaryRules();
                QuizGameManager.SubmitAnswer(AnswerText.Value);
            }
        }
    }
}
