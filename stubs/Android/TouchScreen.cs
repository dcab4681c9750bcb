// Stand-in for the phone's touch screen: the mouse's left button stands in for the finger.
// Each press and release that SDL reports in the game's window is handed to MonoGame's TouchPanel
// as a touch, through the entry that MonoGame's Android platform uses for the screen's touches.
// The phone's Back key (BackKey) gets the window's key events and its turn each frame from here.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;

namespace Android.Views
{
    internal class TouchScreen : GameComponent
    {
        private const uint MouseButtonDown = 0x401;
        private const uint MouseButtonUp = 0x402;
        private const byte LeftButton = 1;

        private delegate int EventFilter(IntPtr userData, IntPtr sdlEvent);

        [DllImport("libSDL2-2.0.so.0")]
        private static extern void SDL_AddEventWatch(EventFilter filter, IntPtr userData);

        [DllImport("libSDL2-2.0.so.0")]
        private static extern void SDL_DelEventWatch(EventFilter filter, IntPtr userData);

        private static readonly MethodInfo addTouchEvent = typeof(TouchPanel).GetMethod("AddEvent",
            BindingFlags.NonPublic | BindingFlags.Static, null, new Type[] { typeof(int), typeof(TouchLocationState), typeof(Vector2) }, null);

        // SDL keeps only a pointer to the watch, so it is kept here for as long as the process lives
        private static readonly EventFilter watch = OnSdlEvent;
        private static readonly Queue<TouchLocation> touches = new Queue<TouchLocation>();
        private readonly BackKey backKey = new BackKey();
        private DateTime nextFrame = DateTime.Now;

        private TouchScreen(Game game)
            : base(game)
        {
            SDL_DelEventWatch(watch, IntPtr.Zero);
            SDL_AddEventWatch(watch, IntPtr.Zero);
        }

        /// <summary>
        /// Puts the screen under the game that has just been created; held upright it is as tall as the
        /// phone the game is made for (SharedValues.TargetScreenSize), otherwise as wide
        /// </summary>
        public static void Start(bool portrait)
        {
            Game game = (Game)typeof(Game).GetProperty("Instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            game.Components.Add(new TouchScreen(game));

            GameObjects.GameManager.ScreenSizeItem phone = GameObjects.GameManager.SharedValues.TargetScreenSize;
            GraphicsDeviceManager screen = (GraphicsDeviceManager)game.Services.GetService(typeof(IGraphicsDeviceManager));
            screen.PreferredBackBufferWidth = portrait ? Math.Min(phone.Width, phone.Height) : Math.Max(phone.Width, phone.Height);
            screen.PreferredBackBufferHeight = portrait ? Math.Max(phone.Width, phone.Height) : Math.Min(phone.Width, phone.Height);
            screen.ApplyChanges();
        }

        private static int OnSdlEvent(IntPtr userData, IntPtr sdlEvent)
        {
            BackKey.OnSdlEvent(sdlEvent);
            // SDL_MouseButtonEvent: type at 0, button at 16, x at 20 and y at 24, in the window's pixels
            uint type = (uint)Marshal.ReadInt32(sdlEvent, 0);
            if ((type == MouseButtonDown || type == MouseButtonUp) && Marshal.ReadByte(sdlEvent, 16) == LeftButton)
            {
                TouchLocationState state = type == MouseButtonDown ? TouchLocationState.Pressed : TouchLocationState.Released;
                lock (touches)
                {
                    touches.Enqueue(new TouchLocation(0, state, new Vector2(Marshal.ReadInt32(sdlEvent, 20), Marshal.ReadInt32(sdlEvent, 24))));
                }
            }
            return 1;
        }

        /// <summary>
        /// Hands on the touches; a quick click's release waits for the next frame, so that its press is seen.
        /// A frame that runs late has extra updates before it is drawn: they are passed over, as the touch panel
        /// forgets a press that was released in an update before the one the frame is drawn after
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            if (DateTime.Now < nextFrame)
            {
                return;
            }
            nextFrame = DateTime.Now.AddMilliseconds(10);
            backKey.NextFrame();
            lock (touches)
            {
                while (touches.Count > 0)
                {
                    TouchLocation touch = touches.Dequeue();
                    addTouchEvent.Invoke(null, new object[] { touch.Id, touch.State, touch.Position });
                    if (touch.State == TouchLocationState.Pressed)
                    {
                        break;
                    }
                }
            }
        }
    }
}
