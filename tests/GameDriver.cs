using System;
using System.Collections.Concurrent;
using System.IO.IsolatedStorage;
using System.Runtime.ExceptionServices;
using System.Threading;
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
    public sealed class GameDriver : IDisposable
    {
        private readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        private readonly Thread thread;

        public TheColourQuiz.Game1 Game { get; private set; }

        public GameDriver()
        {
            thread = new Thread(() =>
            {
                foreach (Action action in work.GetConsumingEnumerable())
                {
                    action();
                }
            });
            thread.Start();
            Do(() =>
            {
                StartFresh();
                SharedValues.AndroidGameActivity = new ColoursQuiz.Activity1();
                Game = new TheColourQuiz.Game1();
                Game.RunOneFrame();
            });
        }

        /// <summary>
        /// What a new process on a new machine has: no score file, and no fonts or textures of an earlier game
        /// </summary>
        public static void StartFresh()
        {
            IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication();
            if (store.FileExists("QuizScore.txt"))
            {
                store.DeleteFile("QuizScore.txt");
            }
            SharedValues.Fonts = new System.Collections.Generic.Dictionary<string, SpriteFont>();
            TextureStore.Textures.Clear();
        }

        /// <summary>
        /// Runs the action on the game's thread
        /// </summary>
        public void Do(Action action)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try { action(); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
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

        public void Dispose()
        {
            Do(() => Game.Dispose());
            work.CompleteAdding();
            thread.Join();
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameDriver>
    {
    }
}
