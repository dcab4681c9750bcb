using System;
using System.Collections.Concurrent;
using System.IO.IsolatedStorage;
using System.Threading;
using System.Threading.Tasks;
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using GameObjects.GamePlayers.GamePad;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ColourQuiz.Tests
{
    /// <summary>
    /// Runs the game on a thread of its own, one frame at a time, as the tests ask
    /// </summary>
    public sealed class GameDriver
    {
        // MonoGame draws only from the thread that first used it: every game of the tests runs on this one
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        private static readonly Thread gameThread = StartGameThread();

        public TheColourQuiz.Game1 Game { get; private set; }

        public GameDriver()
        {
            Do(() =>
            {
                StartFresh();
                SharedValues.AndroidGameActivity = new ColoursQuiz.Activity1();
                Game = new TheColourQuiz.Game1();
                Game.RunOneFrame();
            });
        }

        private static Thread StartGameThread()
        {
            Thread thread = new Thread(() =>
            {
                foreach (Action action in work.GetConsumingEnumerable())
                {
                    action();
                }
            });
            thread.IsBackground = true;
            thread.Start();
            return thread;
        }

        /// <summary>
        /// What a new process on a new machine has: no score file, and nothing of an earlier game
        /// </summary>
        public static void StartFresh()
        {
            SharedValues.Game = null;
            GameObjects.GameScreens.GameScreenManager.CurrentScreen = null;
            IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication();
            if (store.FileExists("QuizScore.txt"))
            {
                store.DeleteFile("QuizScore.txt");
            }
            SharedValues.Fonts = new System.Collections.Generic.Dictionary<string, SpriteFont>();
            TextureStore.Textures.Clear();
        }

        /// <summary>
        /// Starts the action on the game's thread; waiting for the task gives its end
        /// </summary>
        public static Task Post(Action action)
        {
            TaskCompletionSource<bool> done = new TaskCompletionSource<bool>();
            work.Add(() =>
            {
                try { action(); done.SetResult(true); }
                catch (Exception e) { done.SetException(e); }
            });
            return done.Task;
        }

        /// <summary>
        /// Runs the action on the game's thread
        /// </summary>
        public void Do(Action action)
        {
            Post(action).GetAwaiter().GetResult();
        }

        public T Get<T>(Func<T> read)
        {
            T value = default(T);
            Do(() => value = read());
            return value;
        }

        public void StepUntil(Func<bool> condition, double seconds)
        {
            Do(() =>
            {
                DateTime deadline = DateTime.Now.AddSeconds(seconds);
                while (!condition())
                {
                    Assert.True(DateTime.Now < deadline, "the game did not get there in " + seconds + " seconds");
                    Game.RunOneFrame();
                }
            });
        }

        public void StepFor(double seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            StepUntil(() => DateTime.Now >= end, seconds + 5);
        }

        /// <summary>
        /// A finger pressed on the screen at the point
        /// </summary>
        public static void Tap(Point point)
        {
            lock (GamePlayerPad.TouchStateLock)
            {
                SharedValues.Players[0].GamePad.nextTouchState.Add(new TouchLocation(1, TouchLocationState.Pressed, new Vector2(point.X, point.Y)));
            }
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameDriver>
    {
    }
}
