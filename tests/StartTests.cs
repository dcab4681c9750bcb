using System;
using System.Linq;
using System.Threading;
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using GameObjects.GameScreens;
using QuizGameFramework.GameScreens;
using Xunit;

namespace ColourQuiz.Tests
{
    /// <summary>
    /// The game started as the phone starts it: the launcher creates Activity1, which creates Game1 and runs it
    /// </summary>
    public class StartTests
    {
        private static void Launch(Action whileRunning)
        {
            Exception error = null;
            GameDriver.StartFresh();
            Thread game = new Thread(() =>
            {
                try
                {
                    Android.App.Launcher.Launch();
                    SharedValues.Game.Dispose();
                }
                catch (Exception e) { error = e; }
            });
            SharedValues.Game = null;
            game.Start();
            try
            {
                whileRunning();
            }
            finally
            {
                if (!game.Join(TimeSpan.FromSeconds(20)))
                {
                    SharedValues.Game.Exit();
                    game.Join();
                }
            }
            Assert.Null(error);
        }

        private static void WaitFor(Func<bool> condition, double seconds)
        {
            DateTime deadline = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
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
            Launch(() =>
            {
                WaitFor(() => GameScreenManager.CurrentScreen is LoadingScreen, 10);
                WaitFor(TitleShown, 20);
                SharedValues.Game.Exit();
            });
        }
    }
}
