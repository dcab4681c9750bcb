// Stand-in for the phone's Back key: the keyboard's Escape key stands in for it.
// MonoGame's Android platform gives the Back key as the Back button of player one's GamePad; here the
// phone's buttons are an SDL virtual game controller, so MonoGame DesktopGL reads Back the same way.
// The touch screen hands it the window's key events and a turn once a drawn frame.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Android.Views
{
    internal class BackKey
    {
        private const uint KeyDown = 0x300;
        private const uint KeyUp = 0x301;
        private const int Escape = 27;
        private const int GameControllerType = 1;
        private const int ButtonCount = 15;
        private const int BackButton = 4;

        [DllImport("libSDL2-2.0.so.0")]
        private static extern int SDL_JoystickAttachVirtual(int type, int axes, int buttons, int hats);

        [DllImport("libSDL2-2.0.so.0")]
        private static extern int SDL_NumJoysticks();

        [DllImport("libSDL2-2.0.so.0")]
        private static extern bool SDL_JoystickIsVirtual(int deviceIndex);

        [DllImport("libSDL2-2.0.so.0")]
        private static extern IntPtr SDL_JoystickOpen(int deviceIndex);

        [DllImport("libSDL2-2.0.so.0")]
        private static extern void SDL_JoystickUpdate();

        [DllImport("libSDL2-2.0.so.0")]
        private static extern byte SDL_JoystickGetButton(IntPtr joystick, int button);

        [DllImport("libSDL2-2.0.so.0")]
        private static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);

        private static readonly Queue<bool> presses = new Queue<bool>();
        private readonly IntPtr phoneButtons;

        public BackKey()
        {
            int buttons = 0;
            while (buttons < SDL_NumJoysticks() && !SDL_JoystickIsVirtual(buttons))
            {
                buttons++;
            }
            if (buttons == SDL_NumJoysticks())
            {
                buttons = SDL_JoystickAttachVirtual(GameControllerType, 0, ButtonCount, 0);
            }
            phoneButtons = SDL_JoystickOpen(buttons);
        }

        public static void OnSdlEvent(IntPtr sdlEvent)
        {
            // SDL_KeyboardEvent: type at 0, repeat at 13, the key's code (keysym.sym) at 20
            uint type = (uint)Marshal.ReadInt32(sdlEvent, 0);
            if ((type == KeyDown || type == KeyUp) && Marshal.ReadByte(sdlEvent, 13) == 0 && Marshal.ReadInt32(sdlEvent, 20) == Escape)
            {
                lock (presses)
                {
                    presses.Enqueue(type == KeyDown);
                }
            }
        }

        /// <summary>
        /// Hands on the key's presses and releases, one a drawn frame, so that the frame's drawing sees each: the
        /// buttons' state is brought up to date, and a release waits until the press is seen
        /// </summary>
        public void NextFrame()
        {
            SDL_JoystickUpdate();
            lock (presses)
            {
                if (presses.Count > 0 && (presses.Peek() || SDL_JoystickGetButton(phoneButtons, BackButton) == 1))
                {
                    SDL_JoystickSetVirtualButton(phoneButtons, BackButton, (byte)(presses.Dequeue() ? 1 : 0));
                }
            }
        }
    }
}
