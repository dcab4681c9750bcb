/*
 * Plays QuizPlayScreen games built from football text rounds whose settings each test changes:
 * question counts, time limits, targets, introductions and levels. Play swaps in the screen with
 * its rounds and with whether rounds are introduced. Answer waits until the boxes are drawn and
 * the box-press rule is in place, taps, and waits for the answer to be counted. Tests then wait
 * for the title screen as the sign that the game is over. The last test sets up QuizRound objects
 * by hand and checks RoundSuccess without running a game.
 */
using System;
using System.Linq;
using GameObjects.GameGraphics;
using GameObjects.GameScreens;
using QuizGameFramework.GameGraphics;
using QuizGameFramework.GameManagers;
using QuizGameFramework.GameObjects;
using QuizGameFramework.GameObjects.QuestionSet;
using QuizGameFramework.GameObjects.Questions;
using QuizGameFramework.GameRules;
using QuizGameFramework.GameScreens;
using Xunit;
using static ColourQuiz.Tests.QuizPlayScreen;

namespace ColourQuiz.Tests
{
    /// <summary>
    /// A quiz's rounds as a game shapes them: their rules, introductions, totals and rounds played as levels
    /// </summary>
    [Collection("Game")]
    public class RoundTests
    {
        private readonly GameDriver driver;

        public RoundTests(GameDriver driver)
        {
            this.driver = driver;
            driver.StepUntil(() => !(GameScreenManager.CurrentScreen is LoadingScreen), 20);
        }

        private static QuizRound TextRound(int roundNumber)
        {
            // A football text round with three-choice answers, 10 for right and 20 off for wrong,
            // numbered as given.
            QuizRound round = Round(QuestionFormat.TEXT_QUESTION, QuestionTopic.FOOTBALL, AnswerFormat.MULTPLE_CHOICE_ANSWERS);
            round.RoundNumber = roundNumber;
            return round;
        }

        private void Play(bool showRoundInfo, params QuizRound[] rounds)
        {
            // ShowRoundInfo is set in the initializer because the screen's Initialize copies it
            // into QuizGameManager.
            driver.Do(() => GameScreenManager.ChangeScreen(new QuizPlayScreen(FootballQuestionsSet1.AddQuestionsToStore, rounds) { ShowRoundInfo = showRoundInfo }));
        }

        /// <summary>
        /// Waits for the next question, taps its right or a wrong answer, and waits until it is scored
        /// </summary>
        private void Answer(bool right)
        {
            int asked = driver.Get(() => QuizGameManager.TotalNumberOfQuestionsAsked);
            // The tap also waits until rulePressBox is among the before-update rules, so it is
            // made only while that rule is in place. The limit of 20 leaves time for round
            // introductions and level results.
            driver.StepUntil(() => GameScreenManager.CurrentScreen is QuizPlayScreen && AnswersShown()
                && GameObjects.GameRules.GameRuleManager.BeforeUpdateRules.Contains(QuizGameManager.rulePressBox), 20);
            GameDriver.Tap(driver.Get(() => AnswerBox(right ? RightAnswer() : WrongAnswer())));
            driver.StepUntil(() => QuizGameManager.TotalNumberOfQuestionsAsked == asked + 1, 5);
        }

        private static bool Shown(string part)
        {
            // Texts with a null value are skipped, and a part of a text is enough to match.
            return SpriteBatchActions.ScreenGraphics.OfType<GameText>().Any(text => text.Value != null && text.Value.Contains(part));
        }

        private void WaitForTheEndOfTheGame(double seconds)
        {
            driver.StepUntil(() => GameScreenManager.CurrentScreen is QuizTitleScreen, seconds);
        }

        [Fact]
        public void AQuestionLeftUnansweredPastItsTimeLimitCountsAsWrong()
        {
            QuizRound round = TextRound(1);
            // One question with a one-second limit, which is left unanswered.
            round.QuestionsTimeLimit = TimeSpan.FromSeconds(1);
            round.NumberOfQuestionsToAsk = 1;
            Play(false, round);
            driver.StepUntil(() => QuizGameManager.TotalQuestionsWrong == 1, 5);
            // The time left must not show a negative such as "-1" once the question has run out.
            driver.Do(() => Assert.DoesNotContain("-", QuestionTimeRemainText.Text.Value));
            WaitForTheEndOfTheGame(6);
            Assert.Equal(1, QuizGameManager.TotalQuestionsWrong);
            Assert.Equal(0, QuizGameManager.TotalQuestionsRight);
        }

        [Fact]
        public void TheQuestionTimerShowsTheWholeSecondsLeftAlsoAboveAMinute()
        {
            QuizRound round = TextRound(1);
            round.QuestionsTimeLimit = TimeSpan.FromSeconds(75);
            Play(false, round);
            driver.StepUntil(AnswersShown, 5);
            // With 75 seconds the timer shows whole seconds, "75", or "74" if a second has passed,
            // not minutes and seconds.
            driver.Do(() => Assert.Contains(QuestionTimeRemainText.Text.Value, new[] { "75", "74" }));
        }

        [Fact]
        public void TheRoundEndsAfterItsNumberOfQuestionsAndTheGameAfterItsLastRound()
        {
            QuizRound round = TextRound(1);
            round.NumberOfQuestionsToAsk = 2;
            Play(false, round);
            Answer(true);
            // After one of two questions, the round is still open.
            Assert.False(driver.Get(() => round.RoundComplete));
            Answer(false);
            WaitForTheEndOfTheGame(5);
            Assert.Equal(2, QuizGameManager.TotalNumberOfQuestionsAsked);
        }

        /// <summary>
        /// Each row sets one target and passes -1 for the others, with answers that reach it: two
        /// rights in true, false, true; two wrongs in false, true, false; and a score of 20 from
        /// two rights at 10 each.
        /// </summary>
        [Theory]
        [InlineData(2, -1, -1, new[] { true, false, true })]
        [InlineData(-1, 2, -1, new[] { false, true, false })]
        [InlineData(-1, -1, 20, new[] { true, true })]
        public void TheRoundEndsWhenItReachesItsTargetOfRightAnswersWrongAnswersOrScore(int rightTarget, int wrongTarget, int scoreTarget, bool[] answers)
        {
            QuizRound round = TextRound(1);
            round.AnswersCorrectTarget = rightTarget;
            round.AnswersWrongTarget = wrongTarget;
            round.RoundScoreTarget = scoreTarget;
            // Wrong answers cost nothing here, so only the target set by the row can end the
            // round.
            round.QuestionWrongScoreReduction = 0;
            Play(false, round);
            foreach (bool right in answers)
            {
                // The round must still be open before every listed answer, so it ends on the last
                // one and not sooner.
                Assert.False(driver.Get(() => round.RoundComplete));
                Answer(right);
            }
            WaitForTheEndOfTheGame(5);
        }

        [Fact]
        public void TwoRoundsAreEachIntroducedAndTheTotalsAddUpOnce()
        {
            QuizRound first = TextRound(1);
            first.NumberOfQuestionsToAsk = 1;
            QuizRound second = TextRound(2);
            second.NumberOfQuestionsToAsk = 2;
            Play(true, first, second);

            // "ROUND: 1" is the first round's introduction, shown because ShowRoundInfo is true.
            driver.StepUntil(() => Shown("ROUND: 1"), 5);
            Answer(true);
            driver.StepUntil(() => Shown("ROUND: 2"), 5);
            // The second introduction carries the 10 scored in the first round.
            driver.Do(() => Assert.Contains("SCORE: 10", RoundDetails.RoundDetailsText.Value));
            Answer(true);
            Answer(false);
            WaitForTheEndOfTheGame(5);
            Assert.Equal(2, QuizGameManager.TotalQuestionsRight);
            Assert.Equal(1, QuizGameManager.TotalQuestionsWrong);
            // Totals: 10 from round one, then 10 and -20 in round two, give 0. Round two's own
            // score, 10 - 20, also rests at 0, and the two right and one wrong answers are each
            // counted once.
            Assert.Equal(0, QuizGameManager.TotalScore);
            Assert.Equal(0, second.RoundScore);
        }

        [Fact]
        public void ARoundPlayedAsALevelIsReplayedOnFailureAndTheNextFollowsOnSuccess()
        {
            QuizRound level = TextRound(1);
            level.NumberOfQuestionsToAsk = 1;
            level.AnswersCorrectTarget = 1;
            QuizRound next = TextRound(2);
            next.NumberOfQuestionsToAsk = 1;
            // The rule is a static setting of QuizGameManager, so it is reset in finally to keep
            // it away from the other tests in the collection.
            QuizGameManager.RoundAsLevelIsCompleteRule = new Rule_RoundAsLevelIsComplete();
            try
            {
                Play(false, level, next);
                // "CORRECT SO FAR: 0" appears when the level begins.
                driver.StepUntil(() => Shown("CORRECT SO FAR: 0"), 5);
                Answer(false);
                driver.StepUntil(() => Shown("LEVEL: 1 LEVEL  FAILED"), 5);
                driver.StepUntil(() => Shown("CORRECT SO FAR: 0"), 20);
                // CurrentRoundNumber staying 0 shows that the failed first level is replayed;
                // after a success it becomes 1, for the next round.
                Assert.Equal(0, QuizGameManager.CurrentRoundNumber);
                Answer(true);
                driver.StepUntil(() => Shown("LEVEL: 1 LEVEL  COMPLETE"), 5);
                driver.StepUntil(() => Shown("CORRECT SO FAR: 1"), 20);
                Assert.Equal(1, QuizGameManager.CurrentRoundNumber);
                Answer(true);
                // The limit of 40 leaves time for the level result and the end of the game.
                WaitForTheEndOfTheGame(40);
            }
            finally
            {
                QuizGameManager.RoundAsLevelIsCompleteRule = null;
            }
        }

        [Fact]
        public void ARoundSucceedsUnlessItFellShortOfATargetItHas()
        {
            // With no targets set, a complete round succeeds; a correct target of 2 is met by 3
            // right answers, but a target of 4 is not.
            QuizRound round = new QuizRound { RoundComplete = true, AnswersCorrect = 3, AnswersWrong = 1, RoundScore = 0 };
            Assert.True(round.RoundSuccess);
            round.AnswersCorrectTarget = 2;
            Assert.True(round.RoundSuccess);
            round.AnswersCorrectTarget = 4;
            Assert.False(round.RoundSuccess);

            // A wrong target of 2 holds at 1 wrong and fails at 2, a score of 19 falls short of
            // 20, and an incomplete round fails whatever its numbers.
            round = new QuizRound { RoundComplete = true, AnswersWrong = 1, AnswersWrongTarget = 2, RoundScore = 20, RoundScoreTarget = 20 };
            Assert.True(round.RoundSuccess);
            round.AnswersWrong = 2;
            Assert.False(round.RoundSuccess);
            round.AnswersWrong = 1;
            round.RoundScore = 19;
            Assert.False(round.RoundSuccess);
            round.RoundComplete = false;
            round.RoundScore = 20;
            Assert.False(round.RoundSuccess);
        }
    }
}
