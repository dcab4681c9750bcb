/*
 * Runs the colour quiz. Initialize assigns the quiz fonts, stops the music, clears the update
 * rules, prepares the quiz manager and sets up single-player touch input. SetupQuiz then loads and
 * shuffles the colour questions, adds a timed round, and starts the game with its border and score
 * rules. Exiting this screen closes the whole game.
 */
using GameObjects;
using GameObjects.GameGraphics;
using GameObjects.GameLoaders;
using GameObjects.GameManager;
using GameObjects.GameRules;
using GameObjects.GameScreens;
using GameObjects.GamePlayers.GamePad;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input.Touch;

using System;
using System.Collections.Generic;

using QuizGameFramework.GameManagers;
using QuizGameFramework.GameObjects;
using QuizGameFramework.GameRules;
using QuizGameFramework.GameObjects.QuestionSet;
using QuizGameFramework.GameObjects.Questions;
using QuizGameFramework.GameObjects.ColourBoxQuestions;


namespace QuizGameFramework.GameScreens
{
    public class QuizGameScreen : GameScreen
    {
        public GameText outputText = new GameText();

        public override void DrawScreen()
        {
        }

        public override void Exit()
        {
            SharedValues.Game.Exit();
        }

        public override void Initialize()
        {
            // These keys are filled in Game1.LoadContent, which must have run before this screen
            // initializes.
            QuizGameManager.QuestionFont = SharedValues.Fonts[TheColourQuiz.Game1.MIRAMONTE_FONT];
            QuizGameManager.AnswersFont = SharedValues.Fonts[TheColourQuiz.Game1.SMALL_FONT];
            QuizGameManager.RoundIntroFont = SharedValues.Fonts[TheColourQuiz.Game1.MIRAMONTE_FONT];
            QuizGameManager.TimerFont = SharedValues.Fonts[TheColourQuiz.Game1.TITLE_FONT];
            
            MediaPlayer.Stop();
            
            GameRuleManager.RemoveAllAfterUpdateRules();
            // Old rules are cleared before the manager is set up, so no rule from a previous
            // screen keeps acting.
            GameRuleManager.RemoveAllBeforeUpdateRules();
            
            QuizGameManager.SetupQuizGameManager();
            
            GameGraphicDevice.ClearColor = Color.White;

            SpriteBatchActions.ClearScreenGraphics();
            SharedValues.Game.IsMouseVisible = true;
            SharedValues.Players[0].GamePad.MaxKeyPressLock = 1; //player can select anywhere
            SharedValues.Players[0].GamePad.StartTouchThread();
            // Only press and release touches are passed on.
            SharedValues.Players[0].GamePad.TouchLocationStatesAllowed = new List<TouchLocationState> { TouchLocationState.Pressed, TouchLocationState.Released };

            GameRuleManager.AddAfterUpdateRule(new Rule_ExitWithBackButton());

            SetupQuiz();
        }

        public void SetupQuiz()
        {
            // The end rule is set before StartNewGame so that it is in place when the game starts.
            QuizGameManager.EndOfGameRule = new TheColourQuiz.GameManagers.Colour_EndGameManager();

            ColorsQuestionsSet1.AddQuestionsToStore();
            QuestionsStore.RandomQuestionListOrder();
            // Each question shows three answer choices.
            QuestionsStore.SetNumberOfDisplayedAnswers(3);

            QuizRound round = new QuizRound();
            round.RoundNumber = 1;
            // A 90-second round in which a right answer adds 10 points and a wrong one takes away
            // 20.
            round.RoundTimeLimit = new TimeSpan(0, 0, 90);
            round.AnswerFormat = AnswerFormat.MULTPLE_CHOICE_ANSWERS;
            round.QuestionCorrectScoreAddition = 10;
            round.QuestionWrongScoreReduction = 20;

            // This appends to the manager's existing round list rather than replacing it, so that
            // list must already exist.
            QuizGameManager.QuizRounds.AddRange(new List<QuizRound>{round});
            QuizGameManager.ShowRoundInfo = false;

            QuizGameManager.StartNewGame();

            // The border rule runs both before and after each update.
            GameRuleManager.AddBeforeUpdateRule(new Rule_BorderOnTop("ColourBorder"));
            GameRuleManager.AddAfterUpdateRule(new Rule_BorderOnTop ("ColourBorder"));
            GameRuleManager.AddBeforeUpdateRule(new TheColourQuiz.GameRules.Rule_ShowScore());

            // The clear colour is set again after StartNewGame.
            GameGraphicDevice.ClearColor = Color.White;
        }

        public override void LoadContent()
        {
        }
    }
}
