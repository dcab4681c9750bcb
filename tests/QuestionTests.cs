/*
 * Plays each kind of quiz question in the running game, and also checks the question store and
 * question objects directly. The screen tests call Show, which swaps in a QuizPlayScreen whose
 * Initialize loads one question set and a single round. Show then steps the game until the first
 * question's answer boxes are drawn and checks that the store picked a question of the round's
 * format and topic. Answer then taps a box and checks the result and the score. The store tests
 * run wholly inside driver.Do and use the static QuestionsStore, RandomWords and question objects
 * the game itself uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameObjects.GameGraphics;
using GameObjects.GameScreens;
using Microsoft.Xna.Framework;
using QuizGameFramework.GameGraphics;
using QuizGameFramework.GameManagers;
using QuizGameFramework.GameObjects;
using QuizGameFramework.GameObjects.QuestionSet;
using QuizGameFramework.GameObjects.Questions;
using Xunit;
using static ColourQuiz.Tests.QuizPlayScreen;

namespace ColourQuiz.Tests
{
    /// <summary>
    /// The quiz framework's kinds of question, each played by a game that loads the set that holds it
    /// </summary>
    [Collection("Game")]
    public class QuestionTests
    {
        private readonly GameDriver driver;

        public QuestionTests(GameDriver driver)
        {
            this.driver = driver;
            // Waits, with a limit of 20, until the game has left its loading screen, so no test
            // starts while the game is still loading.
            driver.StepUntil(() => !(GameScreenManager.CurrentScreen is LoadingScreen), 20);
        }

        /// <summary>
        /// Starts a round of the kind, and waits for its first question; gives that question
        /// </summary>
        private Question Show(Action loadQuestions, QuizRound round)
        {
            // The new screen's Initialize resets the quiz manager and the screen graphics, runs
            // loadQuestions, replaces the quiz rounds with this one round, then starts a new game.
            driver.Do(() => GameScreenManager.ChangeScreen(new QuizPlayScreen(loadQuestions, round)));
            // AnswersShown holds once the current question has answers and each answer text names
            // a graphic on screen, so the boxes can be tapped.
            driver.StepUntil(AnswersShown, 5);
            Question asked = driver.Get(Asked);
            Assert.Equal(round.QuestionFormat, asked.QuestionFormat);
            // QuestionTopic is read through Value, so the round must carry a topic; Round always
            // sets one.
            Assert.Contains(round.QuestionTopic.Value, asked.QuestionTopics);
            return asked;
        }

        /// <summary>
        /// Taps the box of the right or a wrong answer, which is scored
        /// </summary>
        private void Answer(bool right)
        {
            // Right taps the first displayed answer marked correct, and wrong taps the first one
            // not marked, at the centre of its box.
            GameDriver.Tap(driver.Get(() => AnswerBox(right ? RightAnswer() : WrongAnswer())));
            // The count is compared with 1, so this helper suits only the first question of a game
            // that Show has just started.
            driver.StepUntil(() => QuizGameManager.TotalNumberOfQuestionsAsked == 1, 5);
            Assert.Equal(right, QuizGameManager.LastQuestionResult);
            // The round adds 10 for right and takes 20 for wrong, yet a wrong first answer leaves
            // 0, because the score starts at 0 and is held at nought rather than going to -20.
            Assert.Equal(right ? 10 : 0, QuizGameManager.TotalScore);
        }

        /// <summary>
        /// Whether the text is shown, in lines of its own length or not
        /// </summary>
        private static bool TextShown(string text)
        {
            // Strips all whitespace before comparing, so a question broken over lines on screen
            // still matches: "Who won the cup?" and "Who won\nthe cup?" both become
            // "Whowonthecup?".
            Func<string, string> letters = value => string.Concat(value.Where(letter => !char.IsWhiteSpace(letter)));
            return SpriteBatchActions.ScreenGraphics.OfType<GameText>().Any(shown => letters(shown.Value) == letters(text));
        }

        [Fact]
        public void ATextQuestionIsAskedAndItsRightAnswerScores()
        {
            Question asked = Show(FootballQuestionsSet1.AddQuestionsToStore, Round(QuestionFormat.TEXT_QUESTION, QuestionTopic.FOOTBALL, AnswerFormat.MULTPLE_CHOICE_ANSWERS));
            Assert.Equal(3, asked.DisplayedAnswers.Count);
            Assert.True(driver.Get(() => TextShown(asked.ToString())));
            Answer(true);
            driver.Do(() =>
            {
                // AddResultPicture is called here by hand and must then have put the
                // correct-result picture among the screen graphics, since the last result was
                // right.
                QuestionResultManager.AddResultPicture();
                Assert.Contains(QuestionResultManager.QuestionResultCorrect, SpriteBatchActions.ScreenGraphics);
            });
        }

        [Fact]
        public void ATrueFalseQuestionShowsTrueAboveFalseAndAWrongTapScoresNothing()
        {
            // The round is fed one true/false question about food whose right answer is false.
            Question asked = Show(() => QuestionsStore.AddQuestion(new QuizGameFramework.GameObjects.TrueFalseTextQuestion.Question("Chips are a fruit.", false, QuestionTopic.FOOD)),
                Round(QuestionFormat.TRUE_FALSE, QuestionTopic.FOOD, AnswerFormat.TRUE_FALSE));
            Assert.Equal(new[] { "TRUE", "FALSE" }, asked.DisplayedAnswers.Select(answer => answer.Answer.Text));
            // Screen Y grows downward, so a smaller Y for TRUE puts its box above the FALSE box.
            Assert.True(driver.Get(() => AnswerBox("TRUE").Y < AnswerBox("FALSE").Y));
            // With false the right answer, Answer(false) taps the TRUE box and must score nothing.
            Answer(false);
        }

        [Fact]
        public void AnAOrBQuestionShowsItsTwoAnswers()
        {
            Question asked = Show(FoodQuestionSet1.AddQuestionsToStore, Round(QuestionFormat.A_OR_B, QuestionTopic.FOOD, AnswerFormat.A_OR_B));
            Assert.Equal(2, asked.DisplayedAnswers.Count);
            Assert.True(driver.Get(() => TextShown(asked.ToString())));
            Answer(true);
        }

        [Fact]
        public void APictureQuestionShowsItsPicture()
        {
            Show(FoodQuestionSet1.AddQuestionsToStore, Round(QuestionFormat.PICTURE_QUESTION, QuestionTopic.FOOD, AnswerFormat.MULTPLE_CHOICE_ANSWERS));
            driver.Do(() =>
            {
                // The food set's picture question must show the texture stored as "bananas", drawn
                // at x 110 and y 180, 160 wide and 120 high.
                Assert.Equal(TextureStore.GetTexture("bananas"), QuestionPicture.Picture.Texture);
                Assert.Contains(QuestionPicture.Picture, SpriteBatchActions.ScreenGraphics);
                Assert.Equal(new Rectangle(110, 180, 160, 120), QuestionPicture.Picture.Position);
            });
            Answer(true);
        }

        [Fact]
        public void AnAnimationQuestionPlaysItsFrames()
        {
            Show(FoodQuestionSet1.AddQuestionsToStore, Round(QuestionFormat.ANIMATION_QUESTION, QuestionTopic.FOOD, AnswerFormat.MULTPLE_CHOICE_ANSWERS));
            HashSet<int> frames = new HashSet<int>();
            // Each step records the frame's source X, and HashSet.Add gives false for an X already
            // seen. The wait therefore ends only on a step that shows a new X making three
            // distinct ones, for instance 0, 30 and 60. HasValue is tested first, so Value is
            // never read when there is no source rectangle.
            driver.StepUntil(() => QuestionAnimation.Picture.SourcePosition.HasValue && frames.Add(QuestionAnimation.Picture.SourcePosition.Value.X) && frames.Count == 3, 5);
            Assert.Equal(30, driver.Get(() => QuestionAnimation.Picture.SourcePosition.Value.Width));
            Answer(true);
        }

        [Fact]
        public void TheStoreGivesAQuestionOfTheFormatAndTopicAskedForUntilNoneIsLeft()
        {
            driver.Do(() =>
            {
                RiddlesQuestionSet1.AddQuestionsToStore();
                // The count of text riddles is taken before any are drawn, and the loop below
                // draws exactly that many.
                int riddles = QuestionsStore.GetNumberOfQuestions(QuestionTopic.RIDDLES, QuestionFormat.TEXT_QUESTION);
                Assert.True(riddles > 0);
                List<Question> given = new List<Question>();
                for (int asked = 0; asked < riddles; asked++)
                {
                    Question riddle = QuestionsStore.GetQuestion(QuestionFormat.TEXT_QUESTION, QuestionTopic.RIDDLES);
                    Assert.Equal(QuestionFormat.TEXT_QUESTION, riddle.QuestionFormat);
                    Assert.Contains(QuestionTopic.RIDDLES, riddle.QuestionTopics);
                    given.Add(riddle);
                }
                // Exactly one drawn riddle mentions "skin", or Single throws, and that riddle must
                // accept "Onion".
                Assert.True(given.Single(riddle => riddle.ToString().Contains("skin")).MakeGuess("Onion"));
                // After as many draws as the count, the store gives null for text riddles, and
                // also for A-or-B riddles of the same topic.
                Assert.Null(QuestionsStore.GetQuestion(QuestionFormat.TEXT_QUESTION, QuestionTopic.RIDDLES));
                Assert.Null(QuestionsStore.GetQuestion(QuestionFormat.A_OR_B, QuestionTopic.RIDDLES));
            });
        }

        [Fact]
        public void AQuestionWithMoreAnswersThanSlotsShowsAsManyAsTheSlotsAllDifferentWithTheRightOne()
        {
            driver.Do(() =>
            {
                RiddlesQuestionSet1.AddQuestionsToStore();
                // The assignment in the condition drains the store, ending on the first null.
                for (Question riddle; (riddle = QuestionsStore.GetQuestion(QuestionFormat.TEXT_QUESTION, QuestionTopic.RIDDLES)) != null;)
                {
                    // Each riddle's answers are picked 20 times over, so the rule is checked
                    // across many picks rather than one.
                    for (int shown = 0; shown < 20; shown++)
                    {
                        riddle.SetDisplayedAnswers(3);
                        // Three distinct answer texts means three answers shown with none
                        // repeated, even for riddles with more answers than slots.
                        Assert.Equal(3, riddle.DisplayedAnswers.Select(answer => answer.Answer.Text).Distinct().Count());
                        Assert.Contains(riddle.DisplayedAnswers, answer => answer.Correct);
                    }
                }

                List<string> weather = new List<string> { "Rain", "Snow", "Sun" };
                RandomWords.AddRandomWord(QuestionTopic.WEATHER, weather);
                // Asking for three words from a topic that holds three must give three, all from
                // that list.
                List<string> words = RandomWords.GetRandomWords(QuestionTopic.WEATHER, 3, false);
                Assert.Equal(3, words.Count);
                Assert.All(words, word => Assert.Contains(word, weather));
            });
        }

        [Fact]
        public void AGuessIsRightOnlyForTheRightAnswerWhateverItsCase()
        {
            driver.Do(() =>
            {
                Question question = new QuizGameFramework.GameObjects.TextQuestion.Question("Which?",
                    new List<string> { "Wrong" }, new List<string> { "Right" }, QuestionTopic.GENERAL);
                // "RIGHT" matches "Right" despite its case, while a listed wrong answer and an
                // unlisted one both fail.
                Assert.True(question.MakeGuess("RIGHT"));
                Assert.False(question.MakeGuess("Wrong"));
                Assert.False(question.MakeGuess("Unknown"));
            });
        }
    }
}
