/*
 * Checks the quiz framework's title screens by wrapping a QuizPlayScreen, which loads a football
 * question set, in each title. LeaveByTap shows the title, taps it and waits until the play screen
 * shows answers, then returns the question asked so the tests can check it along with the rounds
 * in QuizGameManager.
 */
using System;
using System.Linq;
using GameObjects.GameGraphics;
using GameObjects.GameScreens;
using Microsoft.Xna.Framework;
using QuizGameFramework.GameGraphics;
using QuizGameFramework.GameManagers;
using QuizGameFramework.GameObjects;
using QuizGameFramework.GameObjects.QuestionSet;
using QuizGameFramework.GameObjects.Questions;
using QuizGameFramework.GameScreens.QuizGameFrameworkTitleScreens;
using Xunit;
using static ColourQuiz.Tests.QuizPlayScreen;

namespace ColourQuiz.Tests
{
    /// <summary>
    /// The quiz framework's title screens, each used as a game's title: a tap leaves it, and the quiz plays its rounds
    /// </summary>
    [Collection("Game")]
    public class TitleScreenTests
    {
        private readonly GameDriver driver;

        public TitleScreenTests(GameDriver driver)
        {
            this.driver = driver;
            driver.StepUntil(() => !(GameScreenManager.CurrentScreen is LoadingScreen), 20);
        }

        /// <summary>
        /// Shows the title, taps it, and waits for the play screen's first question
        /// </summary>
        private Question LeaveByTap(Func<GameScreen, GameScreen> title)
        {
            driver.Do(() => GameScreenManager.ChangeScreen(title(new QuizPlayScreen(FootballQuestionsSet1.AddQuestionsToStore))));
            driver.StepFor(0.2);
            GameDriver.Tap(new Point(200, 100));
            // Waiting for the answers as well as the screen makes sure the first question has been
            // set before Asked reads it.
            driver.StepUntil(() => GameScreenManager.CurrentScreen is QuizPlayScreen && AnswersShown(), 5);
            return driver.Get(Asked);
        }

        [Fact]
        public void TheSoccerTitleLeadsToARoundOfTenFootballPlayerQuestionsOfTwentySecondsEach()
        {
            Question asked = LeaveByTap(play => new SoccerTitleScreen(TextureStore.GetTexture("ColoursTitle"), play));
            Assert.Contains(QuestionTopic.FOOTBALL_PLAYERS, asked.QuestionTopics);
            QuizRound round = Assert.Single(QuizGameManager.QuizRounds);
            Assert.Equal(10, round.NumberOfQuestionsToAsk);
            // By the time this is read a second may have passed, so either 20 or 19 is accepted.
            driver.Do(() => Assert.Contains(QuestionTimeRemainText.Text.Value, new[] { "20", "19" }));
        }

        [Theory]
        [InlineData(1)]
        [InlineData(3)]
        public void TheUserSelectionTitlePutsItsChosenRoundIntoTheQuizOnceOrItsNumberOfRounds(int numberRounds)
        {
            QuizRound chosen = Round(QuestionFormat.TEXT_QUESTION, QuestionTopic.FOOTBALL, AnswerFormat.MULTPLE_CHOICE_ANSWERS);
            Question asked = LeaveByTap(play => new UserSelectionTitleScreen(play) { PlayerChosenRoundType = chosen, NumberRounds = numberRounds });
            // The rounds must be the chosen instance repeated NumberRounds times; for 3 that means
            // the same round object three times.
            Assert.Equal(Enumerable.Repeat(chosen, numberRounds), QuizGameManager.QuizRounds);
            Assert.Equal(QuestionFormat.TEXT_QUESTION, asked.QuestionFormat);
            Assert.Contains(QuestionTopic.FOOTBALL, asked.QuestionTopics);
        }
    }
}
