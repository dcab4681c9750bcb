/*
 * Title screen that clears the screen graphics and the rules, makes its background the START
 * button, and shows the high score read from file near the bottom of the window.
 */
using System.Collections.Generic;

using GameObjects.GameGraphics;
using GameObjects.GameLoaders;
using GameObjects.GameManager;
using GameObjects.GameRules;
using GameObjects.GamePlayers.GamePad;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using GameObjects.GameScreens;

using QuizGameFramework.GameManagers;

using TheMaskQuiz.GameLoaders;

namespace QuizGameFramework.GameScreens
{
    public class QuizTitleScreen : MenuScreen
    {
        private GameText topScoreText;

        public QuizTitleScreen(Texture2D background, GameScreen nextScreen)
            : base(background, nextScreen)
        {
        }

        public override void Initialize()
        {
            SpriteBatchActions.ClearScreenGraphics();
            GameRuleManager.RemoveAllRules();
            base.Initialize();

            //makes the title screen clickable, to start the quizz
            GamePlayerTouchBoxes.SetTouchBox(this.background, new List<GamePadButton>() { GamePadButton.START });

            // The stored top score is loaded into the quiz manager each time this screen
            // initializes.
            QuizGameManager.TopScore = HighScoreLoader.GetScoreFromFile();
            topScoreText = new GameText("High Score:" + QuizGameManager.TopScore, 100, SharedValues.WindowHeight - 50, QuizGameManager.QuestionFont, Color.Black, true);
            SpriteBatchActions.AddScreenGraphics(topScoreText, false);
        }

        public override void DrawScreen()
        {
            // The text is refreshed on every draw, so a new top score set elsewhere shows without
            // reinitializing the screen.
            topScoreText.Value = "High Score:" + QuizGameManager.TopScore;
            SpriteBatchActions.AddScreenGraphics(topScoreText, false);

            base.DrawScreen();
        }
    }
}
