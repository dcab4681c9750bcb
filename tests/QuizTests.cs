/*
 * Plays the Colour Quiz from its title screen the way a player would, by taps. The constructor
 * calls GameDriver.ForgetEarlierQuizzes and returns to the game's return screen. StartQuiz taps
 * the title and waits for a QuizGameScreen showing three answer boxes. Answer taps a box, waits
 * for the answer to be counted, reads the box's colour, then waits for the next question. The
 * timer and high-score tests let a round end, either by its own clock or by the RoundTimeUp rule,
 * and then check the title screen and the score read through HighScoreLoader.
 */
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.Linq;
using GameObjects.GameGraphics;
using GameObjects.GameRules;
using GameObjects.GameScreens;
using Microsoft.Xna.Framework;
using QuizGameFramework.GameGraphics;
using QuizGameFramework.GameManagers;
using QuizGameFramework.GameObjects;
using QuizGameFramework.GameObjects.QuestionSet;
using QuizGameFramework.GameObjects.Questions;
using QuizGameFramework.GameScreens;
using TheMaskQuiz.GameLoaders;
using Xunit;

namespace ColourQuiz.Tests
{
    /// <summary>
    /// The Colour Quiz played through its screens and rules, a tap at a time
    /// </summary>
    [Collection("Game")]
    public class QuizTests
    {
        private readonly GameDriver driver;

        public QuizTests(GameDriver driver)
        {
            this.driver = driver;
            driver.StepUntil(() => !(GameScreenManager.CurrentScreen is LoadingScreen), 20);
            driver.Do(() =>
            {
                GameDriver.ForgetEarlierQuizzes();
                // ReturnToScreen is the title screen in these tests: StartQuiz taps it, and the
                // high-score test reads its single text.
                GameScreenManager.ChangeScreen(GameScreenManager.ReturnToScreen);
            });
        }

        private static List<string> ColourNames()
        {
            // Answer texts are colour keys passed through StringSplitter and upper-cased, so the
            // keys are turned the same way before they are compared.
            return GameColors.GameColorList.Keys.Select(name => ColorsQuestionsSet1.StringSplitter(name).ToUpper()).ToList();
        }

        private static Question Asked()
        {
            return QuestionsStore.CurrentQuestion;
        }

        private static GameSprite AnswerBox(string answer)
        {
            return SpriteBatchActions.ScreenGraphics.OfType<GameSprite>().Single(box => box.GraphicName == answer);
        }

        private static bool QuestionShown()
        {
            // The screen check comes first, and exactly three answers must each have a box drawn
            // before a question counts as shown.
            return GameScreenManager.CurrentScreen is QuizGameScreen && Asked().DisplayedAnswers.Count == 3
                && Asked().DisplayedAnswers.All(answer => SpriteBatchActions.ScreenGraphics.Any(box => box.GraphicName == answer.Answer.Text));
        }

        private Question StartQuiz()
        {
            // A tap at (200, 100) on the title screen starts the quiz.
            GameDriver.Tap(new Point(200, 100));
            driver.StepUntil(QuestionShown, 5);
            return driver.Get(Asked);
        }

        /// <summary>
        /// Taps the answer's box, and waits for the next question; gives the colour the box turned
        /// </summary>
        private Color Answer(string answer)
        {
            Question asked = driver.Get(Asked);
            // The count is taken before the tap, so the wait is for one more answer from wherever
            // the game stands, not for a fixed number.
            int answered = driver.Get(() => QuizGameManager.TotalNumberOfQuestionsAsked);
            GameDriver.Tap(driver.Get(() => AnswerBox(answer).Position.Center));
            driver.StepUntil(() => QuizGameManager.TotalNumberOfQuestionsAsked == answered + 1, 5);
            // The colour is read after scoring and before the next question replaces the boxes;
            // reading it later could find the box gone.
            Color colour = driver.Get(() => AnswerBox(answer).Colour);
            // Asked() != asked compares question objects, so the wait ends only once a different
            // question is up with its three boxes.
            driver.StepUntil(() => Asked() != asked && QuestionShown(), 5);
            return colour;
        }

        private string RightAnswer()
        {
            // Single demands exactly one correct answer among those shown.
            return driver.Get(() => Asked().DisplayedAnswers.Single(answer => answer.Correct).Answer.Text);
        }

        private string WrongAnswer()
        {
            return driver.Get(() => Asked().DisplayedAnswers.First(answer => !answer.Correct).Answer.Text);
        }

        [Fact]
        public void TappingTheTitleAsksTheNameOfAColourWithThreeColourNamesToChooseFrom()
        {
            Question asked = StartQuiz();
            driver.StepFor(0.1);

            driver.Do(() =>
            {
                List<ScreenGraphic> shown = SpriteBatchActions.ScreenGraphics;
                Assert.Contains(shown.OfType<GameText>(), text => text.Value == "What Colour is this?");
                // "0" is the score shown before any answer.
                Assert.Contains(shown.OfType<GameText>(), text => text.Value == "0");
                Assert.Contains(QuestionPicture.Picture, shown);

                List<string> answers = asked.DisplayedAnswers.Select(answer => answer.Answer.Text).ToList();
                Assert.Equal(3, answers.Distinct().Count());
                Assert.All(answers, answer => Assert.Contains(answer, ColourNames()));
                Assert.All(answers, answer => Assert.NotNull(AnswerBox(answer)));

                string right = asked.DisplayedAnswers.Single(answer => answer.Correct).Answer.Text;
                // The right answer is mapped back to its colour key, so the picture's colour can
                // be compared with GameColors.GetColor for that key.
                string colourName = GameColors.GameColorList.Keys.First(name => ColorsQuestionsSet1.StringSplitter(name).ToUpper() == right);
                Assert.Equal(GameColors.GetColor(colourName), QuestionPicture.Picture.Colour);
                Assert.Equal(new Rectangle(110, 180, 160, 120), QuestionPicture.Picture.Position);
            });
        }

        [Fact]
        public void ARightAnswerTurnsGreenAndAddsTenAWrongOneTurnsRedAndTakesTwentyNeverBelowNought()
        {
            StartQuiz();

            // Traced: three right answers give 10, 20 and 30. A wrong one takes 20 off to give 10,
            // and a second wrong one would give -10 but leaves 0.
            Assert.Equal(Color.Green, Answer(RightAnswer()));
            Assert.Equal(10, QuizGameManager.TotalScore);
            Answer(RightAnswer());
            Answer(RightAnswer());
            Assert.Equal(30, QuizGameManager.TotalScore);

            Assert.Equal(Color.Red, Answer(WrongAnswer()));
            Assert.Equal(10, QuizGameManager.TotalScore);
            Answer(WrongAnswer());
            Assert.Equal(0, QuizGameManager.TotalScore);
        }

        [Fact]
        public void AfterTheNinetySecondRoundTimeExpiredAndTheScoreShowForFiveSecondsThenTheTitle()
        {
            StartQuiz();
            Answer(RightAnswer());

            // The limit of 95 covers the ninety-second round with some to spare.
            driver.StepUntil(() => SpriteBatchActions.ScreenGraphics.OfType<GameText>().Any(text => text.Value == "Time Expired"), 95);
            // The system clock marks when "Time Expired" appeared, so the time the score screen
            // stays up can be measured.
            System.DateTime expired = System.DateTime.Now;
            driver.Do(() => Assert.Contains(SpriteBatchActions.ScreenGraphics.OfType<GameText>(), text => text.Value == "Score: 10"));

            driver.StepUntil(() => GameScreenManager.CurrentScreen is QuizTitleScreen, 7);
            // Between 4.5 and 6 seconds of clock time allows for the five-second score display
            // plus the timing of steps.
            Assert.InRange((System.DateTime.Now - expired).TotalSeconds, 4.5, 6);
        }

        /// <summary>
        /// The round's time runs out now, at the point of the frame where the round's own timer ends it
        /// </summary>
        private class RoundTimeUp : GameRule
        {
            public RoundTimeUp()
                : base("RoundTimeUp", "Ends the round now")
            {
            }

            public override void Check()
            {
                // Check matches unconditionally, and Action ends the round through RoundTimedOut.
                CriteriaMatched = true;
            }

            public override void Action()
            {
                QuizGameManager.RoundTimedOut();
            }
        }

        private void EndRound()
        {
            // The rule goes in as a before-update rule; the wait then allows 7 for the score
            // display to pass and the title to return.
            driver.Do(() => GameRuleManager.AddBeforeUpdateRule(new RoundTimeUp()));
            driver.StepUntil(() => GameScreenManager.CurrentScreen is QuizTitleScreen, 7);
        }

        private static string TitleText()
        {
            // The title screen shows a single text, the high score; Single throws if there are
            // none or several.
            return SpriteBatchActions.ScreenGraphics.OfType<GameText>().Single().Value;
        }

        [Fact]
        public void OnlyAHigherScoreIsKeptAsTheBestAndTheTitleShowsItAlsoAfterARestart()
        {
            StartQuiz();
            Answer(RightAnswer());
            EndRound();
            // One right answer scores 10, which is saved and shown as the best.
            Assert.Equal(10, HighScoreLoader.GetScoreFromFile());
            Assert.Equal("High Score:10", driver.Get(TitleText));

            driver.Do(() =>
            {
                // TopScore is cleared in memory and the title is reopened, as after a restart; the
                // title must still show 10.
                QuizGameManager.TopScore = 0;
                GameScreenManager.ChangeScreen(GameScreenManager.ReturnToScreen);
            });
            Assert.Equal("High Score:10", driver.Get(TitleText));

            // A second game ending on 0 must leave the saved best at 10, since only a higher score
            // replaces it.
            StartQuiz();
            EndRound();
            Assert.Equal(10, HighScoreLoader.GetScoreFromFile());
            Assert.Equal("High Score:10", driver.Get(TitleText));
        }
    }
}
