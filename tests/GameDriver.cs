using System;
using System.Collections.Concurrent;
using System.IO.IsolatedStorage;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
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
        /// <summary>
        /// Static fields initialize in text order, so the collection above exists before this
        /// starts the thread that reads it.
        /// </summary>
        private static readonly Thread gameThread = StartGameThread();

        public TheColourQuiz.Game1 Game { get; private set; }

        /// <summary>
        /// xUnit builds one GameDriver for the whole "Game" collection, so this set-up runs once
        /// for every test class in it.
        /// </summary>
        public GameDriver()
        {
            Do(() =>
            {
                // This runs before the new Game1 is built, so the game finds no score file and
                // none of an earlier game's fonts or textures.
                StartFresh();
                ColoursQuiz.Activity1 activity = new ColoursQuiz.Activity1();
                SharedValues.AndroidGameActivity = activity;
                Game = new TheColourQuiz.Game1();
                // The view only exists once Game1 is built, so the content view has to be set
                // after it.
                activity.SetContentView((Android.Views.View)Game.Services.GetService(typeof(Android.Views.View)));
                // This first frame runs the game's start-up, so the tests find its services and
                // content already loaded.
                Game.RunOneFrame();
            });
        }

        private static Thread StartGameThread()
        {
            Thread thread = new Thread(() =>
            {
                // GetConsumingEnumerable blocks while the collection is empty and hands out
                // actions one at a time, in the order they were posted.
                foreach (Action action in work.GetConsumingEnumerable())
                {
                    action();
                }
            });
            // As a background thread it never keeps the test process alive once the tests are
            // done.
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
        /// Player one's pad takes the touch states a new pad takes, whichever game set others before
        /// </summary>
        public static void PadTouchStatesAsNew()
        {
            SharedValues.Players[0].GamePad.TouchLocationStatesAllowed = new GameObjects.GamePlayers.GamePad.GamePlayerPad().TouchLocationStatesAllowed;
        }

        /// <summary>
        /// A quiz game starts with no rounds and no questions but its own, as in a new process
        /// </summary>
        public static void ForgetEarlierQuizzes()
        {
            QuizGameFramework.GameManagers.QuizGameManager.QuizRounds.Clear();
            // The call in the condition does all the work, so the loop body is empty; it ends at
            // the first null.
            while (QuizGameFramework.GameObjects.Questions.QuestionsStore.GetQuestion() != null)
            {
            }
        }

        /// <summary>
        /// Starts the action on the game's thread; waiting for the task gives its end
        /// </summary>
        public static Task Post(Action action)
        {
            TaskCompletionSource<bool> done = new TaskCompletionSource<bool>();
            work.Add(() =>
            {
                // A failure goes into the task rather than out of the thread, so a failed
                // assertion leaves the game thread serving the next tests.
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
            // GetResult rethrows the action's own exception, so the assertion message reaches
            // xUnit. Never call this from an action already on the game thread: it would wait for
            // work queued behind itself.
            Post(action).GetAwaiter().GetResult();
        }

        public T Get<T>(Func<T> read)
        {
            T value = default(T);
            // Do returns only after the action has run, so the value is written before it is read
            // here.
            Do(() => value = read());
            return value;
        }

        public void StepUntil(Func<bool> condition, double seconds)
        {
            Do(() =>
            {
                // The deadline starts when the action runs, so time spent waiting in the queue
                // does not count.
                DateTime deadline = DateTime.Now.AddSeconds(seconds);
                // The condition is checked before the first frame, so one that already holds runs
                // no frame.
                while (!condition())
                {
                    Assert.True(DateTime.Now < deadline, "the game did not get there in " + seconds + " seconds");
                    Frame();
                }
            });
        }

        // The game's own loop reads the window's events (keys, touches, the phone's buttons) before each frame
        private static readonly FieldInfo platform = typeof(Game).GetField("Platform", BindingFlags.NonPublic | BindingFlags.Instance);
        private static readonly MethodInfo readEvents = typeof(Game).Assembly.GetType("Microsoft.Xna.Framework.SdlGamePlatform")
            .GetMethod("SdlRunLoop", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>
        /// One frame as the game's own loop runs it
        /// </summary>
        private void Frame()
        {
            // RunOneFrame alone does not read SDL's event queue, so without this step taps and
            // keys pushed from the test thread would never arrive.
            readEvents.Invoke(platform.GetValue(Game), null);
            Game.RunOneFrame();
        }

        public void StepFor(double seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // The five extra seconds keep StepUntil's deadline from failing before the end time
            // passes. StepFor(0.3) allows 5.3 seconds.
            StepUntil(() => DateTime.Now >= end, seconds + 5);
        }

        [DllImport("libSDL2-2.0.so.0")]
        private static extern int SDL_PushEvent(byte[] sdlEvent);

        /// <summary>
        /// A click of the mouse's left button at the point of the game's window, as SDL reports one
        /// </summary>
        public static void Tap(Point point)
        {
            // A click is two events, pushed in this order.
            foreach (uint type in new uint[] { 0x401, 0x402 })
            {
                // An SDL_Event is a 56-byte union, and the bytes not set here stay zero.
                byte[] mouseButtonEvent = new byte[56];
                BitConverter.GetBytes(type).CopyTo(mouseButtonEvent, 0);
                mouseButtonEvent[16] = 1;
                BitConverter.GetBytes(point.X).CopyTo(mouseButtonEvent, 20);
                BitConverter.GetBytes(point.Y).CopyTo(mouseButtonEvent, 24);
                // This may run on the test thread; the event waits in SDL's queue until the next
                // Frame reads it.
                SDL_PushEvent(mouseButtonEvent);
            }
        }

        /// <summary>
        /// A press (or a release) of the keyboard's key, as SDL reports one: the key's scan code and key code
        /// </summary>
        public static void Key(int scanCode, int keyCode, bool down)
        {
            byte[] keyboardEvent = new byte[56];
            BitConverter.GetBytes(down ? 0x300 : 0x301).CopyTo(keyboardEvent, 0);
            keyboardEvent[12] = (byte)(down ? 1 : 0);
            BitConverter.GetBytes(scanCode).CopyTo(keyboardEvent, 16);
            BitConverter.GetBytes(keyCode).CopyTo(keyboardEvent, 20);
            SDL_PushEvent(keyboardEvent);
        }

        /// <summary>
        /// The phone's Back key: Escape on this machine
        /// </summary>
        public static void PressBack()
        {
            // A press is followed by a release, so the game sees one whole press and not a held
            // key.
            Key(41, 27, true);
            Key(41, 27, false);
        }
    }

    /// <summary>
    /// The name must match the [Collection("Game")] on each test class, or that class gets no
    /// driver.
    /// </summary>
    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameDriver>
    {
    }
}
