/*
 * Starts the whole game through Android.App.Launcher.Main on a task from GameDriver.Post, then
 * polls the static game state from the test thread until a screen is reached. Launch makes sure
 * the game ends: it asks the game to exit when it is still running and rethrows anything the game
 * task threw.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using GameObjects.GamePlayers.GamePad;
using GameObjects.GameScreens;
using Microsoft.Xna.Framework;
using QuizGameFramework.GameScreens;
using Xunit;

namespace ColourQuiz.Tests
{
    /// <summary>
    /// The game started as the phone starts it: the launcher creates Activity1, which creates Game1 and runs it
    /// </summary>
    public class StartTests
    {
        /// <summary>
        /// Starts the game and acts on it while it runs; the game must end within 20 seconds of that
        /// </summary>
        private static void Launch(Action<Task> whileRunning)
        {
            GameDriver.StartFresh();
            Task game = GameDriver.Post(() => Android.App.Launcher.Main());
            bool ended = false;
            try
            {
                whileRunning(game);
                // The game has to stop by itself, or through an Exit called by whileRunning,
                // within 20 seconds.
                ended = game.Wait(TimeSpan.FromSeconds(20));
            }
            finally
            {
                // A failed check or a timeout would otherwise leave the game running and block the
                // wait that follows.
                if (!ended && SharedValues.Game != null)
                {
                    SharedValues.Game.Exit();
                }
                // GetResult blocks until the task ends and rethrows its exception directly, not
                // wrapped in an AggregateException.
                game.GetAwaiter().GetResult();
            }
            Assert.True(ended, "the game did not end");
        }

        private static void WaitFor(Func<bool> condition, double seconds)
        {
            DateTime deadline = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                // The condition is polled every 50 ms, and the test fails once the deadline has
                // passed without it holding.
                Assert.True(DateTime.Now < deadline, "the game did not get there in " + seconds + " seconds");
                Thread.Sleep(50);
            }
        }

        private static bool TitleShown()
        {
            return GameScreenManager.CurrentScreen is QuizTitleScreen
                && SpriteBatchActions.ScreenGraphics.ToList().OfType<GameText>().Any(text => text.Value == "High Score:0");
        }

        [Fact]
        public void TheLauncherOpensTheGameAndTheLoadingScreenHandsOverToTheTitle()
        {
            Launch(game =>
            {
                WaitFor(() => GameScreenManager.CurrentScreen is LoadingScreen, 10);
                WaitFor(TitleShown, 20);
                SharedValues.Game.Exit();
            });
        }

        [Fact]
        public void TheBackButtonOnTheQuizScreenExitsTheGame()
        {
            Launch(game =>
            {
                WaitFor(TitleShown, 20);
                GameDriver.Tap(new Point(200, 100));
                WaitFor(() => GameScreenManager.CurrentScreen is QuizGameScreen, 5);

                GameDriver.PressBack();
                Assert.True(game.Wait(TimeSpan.FromSeconds(5)), "Back did not end the game");
                // The game ended while still on the quiz screen, so Back closed the game instead
                // of changing screen.
                Assert.True(GameScreenManager.CurrentScreen is QuizGameScreen);
            });
        }
    }
}
