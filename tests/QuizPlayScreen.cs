using System;
using System.Collections.Generic;
using System.Linq;
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using GameObjects.GameRules;
using GameObjects.GameScreens;
using Microsoft.Xna.Framework.Input.Touch;
using QuizGameFramework.GameManagers;
using QuizGameFramework.GameObjects;
using QuizGameFramework.GameObjects.Questions;
using TheColourQuiz;

namespace ColourQuiz.Tests
{
    /// <summary>
    /// A game's play screen for a quiz of its own: it sets up the quiz as the Colour Quiz's QuizGameScreen does,
    /// with the question set and rounds that the test gives (with none, the rounds its title screen set up)
    /// </summary>
    public class QuizPlayScreen : GameScreen
    {
        /// <summary>
        /// Runs before the rounds are applied, so the questions are in the store when the game
        /// starts.
        /// </summary>
        private readonly Action loadQuestions;
        private readonly QuizRound[] rounds;

        /// <summary>
        /// Whether each round is introduced before it starts (the Colour Quiz's is not)
        /// </summary>
        public bool ShowRoundInfo;

        public QuizPlayScreen(Action loadQuestions, params QuizRound[] rounds)
        {
            this.loadQuestions = loadQuestions;
            this.rounds = rounds;
        }

        public override void Initialize()
        {
            QuizGameManager.QuestionFont = SharedValues.Fonts[Game1.MIRAMONTE_FONT];
            QuizGameManager.AnswersFont = SharedValues.Fonts[Game1.SMALL_FONT];
            QuizGameManager.RoundIntroFont = SharedValues.Fonts[Game1.MIRAMONTE_FONT];
            QuizGameManager.TimerFont = SharedValues.Fonts[Game1.TITLE_FONT];
            // Rules left from an earlier screen or test are cleared first, so only the rules added
            // below act on this quiz.
            GameRuleManager.RemoveAllAfterUpdateRules();
            GameRuleManager.RemoveAllBeforeUpdateRules();
            QuizGameManager.SetupQuizGameManager();
            SpriteBatchActions.ClearScreenGraphics();
            // Touch is limited to the pressed and released states below, so one tap reaches the
            // game as a press and a release.
            SharedValues.Players[0].GamePad.MaxKeyPressLock = 1;
            SharedValues.Players[0].GamePad.TouchLocationStatesAllowed = new List<TouchLocationState> { TouchLocationState.Pressed, TouchLocationState.Released };
            GameRuleManager.AddAfterUpdateRule(new Rule_ExitWithBackButton());

            QuizGameManager.EndOfGameRule = new Basic_EndGameManager();
            loadQuestions();
            // An empty rounds array keeps the rounds already in QuizRounds rather than clearing
            // them.
            if (rounds.Length > 0)
            {
                QuizGameManager.QuizRounds.Clear();
                QuizGameManager.QuizRounds.AddRange(rounds);
            }
            // Set before StartNewGame, which is what reads the round list and this flag.
            QuizGameManager.ShowRoundInfo = ShowRoundInfo;
            QuizGameManager.StartNewGame();
        }

        public override void Exit()
        {
        }

        public override void LoadContent()
        {
        }

        /// <summary>
        /// A round of the question format and topic, answered the way that is given, 10 for right and 20 off for wrong
        /// </summary>
        public static QuizRound Round(QuestionFormat format, QuestionTopic topic, AnswerFormat answers)
        {
            // A wrong answer takes away twice what a right one adds. For example, two right
            // answers give 20 and one wrong answer then brings it back to 0.
            return new QuizRound { QuestionFormat = format, QuestionTopic = topic, AnswerFormat = answers, QuestionCorrectScoreAddition = 10, QuestionWrongScoreReduction = 20 };
        }

        public static Question Asked()
        {
            return QuestionsStore.CurrentQuestion;
        }

        public static string RightAnswer()
        {
            // First throws if no displayed answer is marked correct, and a null current question
            // throws too.
            return Asked().DisplayedAnswers.First(answer => answer.Correct).Answer.Text;
        }

        public static string WrongAnswer()
        {
            return Asked().DisplayedAnswers.First(answer => !answer.Correct).Answer.Text;
        }

        /// <summary>
        /// Whether the question's answers are all shown as boxes
        /// </summary>
        public static bool AnswersShown()
        {
            // The null check comes first. Count > 0 is needed because All is true for an empty
            // list.
            return Asked() != null && Asked().DisplayedAnswers.Count > 0
                && Asked().DisplayedAnswers.All(answer => SpriteBatchActions.ScreenGraphics.Any(box => box.GraphicName == answer.Answer.Text));
        }

        public static Microsoft.Xna.Framework.Point AnswerBox(string answer)
        {
            // Single throws unless exactly one sprite has that name, so two boxes with the same
            // text fail here.
            return SpriteBatchActions.ScreenGraphics.OfType<GameSprite>().Single(box => box.GraphicName == answer).Position.Center;
        }
    }
}
