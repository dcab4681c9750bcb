/*
 * Rule that draws the running quiz score on every frame in the timer font, scaled down on the
 * smallest screens.
 */
using System;
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using GameObjects.GamePlayers;
using GameObjects.GamePlayers.GamePad;
using GameObjects.GameRules;
using GameObjects.GameScreens;

using QuizGameFramework.GameManagers;
using QuizGameFramework.GameRules;
using GameObjects;
using Microsoft.Xna.Framework;

namespace TheColourQuiz.GameRules
{
    public class Rule_ShowScore : GameRule
    {
        /// <summary>
        /// The text is built when the rule is constructed, so the timer font must already be set
        /// then. Its position comes from SharedValues.GetSizedValue.
        /// </summary>
        GameText ScoreText = new GameText("PLR_Score*", SharedValues.GetSizedValue(70,0).X, SharedValues.GetSizedValue(0,522).Y, QuizGameManager.TimerFont, Color.Black, true);

        public Rule_ShowScore()
            : base("Rule_ShowScore", "Rule_ShowScore")
        {
        }

        public override void Check()
        {
            // The font is reassigned on every check, so a later change to the timer font is picked
            // up.
            ScoreText.TextFont = QuizGameManager.TimerFont;
            if (SharedValues.IsSmallestScreen)
                ScoreText.Scale = new Microsoft.Xna.Framework.Vector2(0.8f, 0.8f);
            CriteriaMatched = true;
        }

        public override void Action()
        {
            ScoreText.Value = QuizGameManager.TotalScore.ToString();
            // The old entry is removed before the text is added again with the new score.
            SpriteBatchActions.RemoveScreenGraphics(ScoreText);
            SpriteBatchActions.AddScreenGraphics(ScoreText);
        }
    }
}
