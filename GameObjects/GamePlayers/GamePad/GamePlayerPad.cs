/*
 * Collects one player's pressed inputs (gamepad sticks, d-pad, buttons and triggers, on-screen
 * touch areas and, for player one, keyboard keys) into lists of GamePadButton values and string
 * ids. Each list is cached until something sets it back to null. Touch readings are buffered:
 * StartTouchThread and CheckTouchState append TouchPanel readings to nextTouchState under the
 * shared TouchStateLock, and the TouchState getter takes that buffer into currentTouchState once,
 * dropping Invalid entries. A time lock of MaxKeyPressLock milliseconds, renewed on each fresh
 * read or SetPressed call, blanks input gathered before it expires. Touch results are empty for
 * any index other than PlayerIndex.One.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using System.Collections.Generic;
using System.Linq;
using GameObjects.GameManager;
using System.Threading.Tasks;

namespace GameObjects.GamePlayers.GamePad
{
    public class GamePlayerPad
    {
        /// <summary>
        /// Static, so every pad instance and the task started by StartTouchThread share one lock
        /// around nextTouchState.
        /// </summary>
        public static object TouchStateLock = new object();
        /// <summary>
        /// Static, so TouchPanel.EnabledGestures is set once per process, by the first player-one
        /// CheckTouchState call.
        /// </summary>
        public static bool gesturesSetup = false;
        /// <summary>
        /// Counts StartTouchThread calls for debug output only; it starts at 1.
        /// </summary>
        public static int threadCounter = 1;
        PlayerIndex _index;


        public PlayerIndex Index { get { return _index; } set { _index = value; } }
        public MouseState currentMouseState;
        /// <summary>
        /// Read from the device on every access, so two reads in one frame may differ.
        /// </summary>
        public GamePadState PadState { get { return Microsoft.Xna.Framework.Input.GamePad.GetState(Index); } }


        public bool WaitKeyboardKeysUp;
        List<GamePadButton> WaitingForkeyboardKeyUp = new List<GamePadButton>();

        /// <summary>
        /// Milliseconds; each fresh read or SetPressed call pushes KeyPressLock this far past the
        /// current time.
        /// </summary>
        int _maxkeyPressLock = 10;
        /// <summary>
        /// Input read or set before this moment is replaced by an empty list. It starts at
        /// construction time, so the first read after construction is normally not blocked.
        /// </summary>
        DateTime _keyPressLock = DateTime.Now;
        DateTime _keyIdPressLock = DateTime.Now;
        bool _keyPressBlocked;
        bool _keyIdPressBlocked;

        int _keyPressSleep;

        /// <summary>
        /// Null means nothing is cached. GetPressed fills it, and it is returned unchanged until
        /// something sets CurrentlyPressed back to null.
        /// </summary>
        List<GamePadButton> currentlyPressed;
        List<String> currentlyPressedIds;


        public int MaxKeyPressLock
        {
            get
            {
                return _maxkeyPressLock;
            }
            set
            {
                _maxkeyPressLock = value;
            }
        }
        public DateTime KeyPressLock
        {
            get
            {
                return _keyPressLock;
            }
            set
            {
                _keyPressLock = value;
            }
        }

        public DateTime KeyIdPressLock
        {
            get
            {
                return _keyIdPressLock;
            }
            set
            {
                _keyIdPressLock = value;
            }
        }

        public bool KeyPressBlocked { get { return _keyPressBlocked; } set { _keyPressBlocked = value; } }
        public bool KeyIdPressBlocked { get { return _keyIdPressBlocked; } set { _keyIdPressBlocked = value; } }

        public int KeyPressSleep
        {
            get { return _keyPressSleep; }
            set { _keyPressSleep = value; }
        }

        public List<GamePadButton> CurrentlyPressed
        {
            get { return currentlyPressed; }
            set { currentlyPressed = value; }
        }

        public List<string> CurrentlyPressedIds
        {
            get { return currentlyPressedIds; }
            set { currentlyPressedIds = value; }
        }


        /// <summary>
        /// The buffer is taken only when currentTouchState is null and both cached lists are null
        /// or empty. A caller must set currentTouchState back to null before the next batch is
        /// taken. At most five locations are returned: seven buffered touches give an array of five
        /// holding entries 0 to 4.
        /// </summary>
        public TouchCollection TouchState
        {
            get
            {
                if (this.Index == PlayerIndex.One)
                {
                    if (currentTouchState == null)
                    {
                        if (CurrentlyPressedIds == null || CurrentlyPressedIds.Count < 1)
                        {
                            if (CurrentlyPressed == null || CurrentlyPressed.Count < 1)
                            {
                                lock (TouchStateLock)
                                {
                                    // Copying the buffer and replacing it inside the lock keeps a
                                    // concurrent append from landing in the list being filtered.
                                    currentTouchState = new List<TouchLocation>(nextTouchState.ToArray());
                                    nextTouchState = new List<TouchLocation>();
                                    for (int TouchLocationIndex = 0; TouchLocationIndex < currentTouchState.Count; TouchLocationIndex++)
                                    {

                                            if (currentTouchState[TouchLocationIndex].State == TouchLocationState.Invalid)
                                            {
                                                currentTouchState.RemoveAt(TouchLocationIndex);
                                                // Stepping back after RemoveAt makes the loop also
                                                // check the element that shifted into this index.
                                                TouchLocationIndex--;
                                            }
                                        
                                    }
                                }
                            }
                        }
                    }
                    if (currentTouchState != null && currentTouchState.Count > 0)
                    {
                        // The array size is the smaller of count and 5. The loop runs to 5, but
                        // the t < count check keeps every write inside the array.
                        TouchLocation[] locations = new TouchLocation[currentTouchState.Count < 5 ? currentTouchState.Count : 5];
                        for (int t = 0; t < 5; t++)
                        {
                            if (t < currentTouchState.Count)
                            {
                                locations[t] = currentTouchState[t];
                            }
                        }
                        return new TouchCollection(locations);
                    }
                }
                return new TouchCollection(new TouchLocation[0]);
            }
        }


        /// <summary>
        /// Parallel.Invoke returns only after SetNextTouchState has finished, so the panel reading
        /// is buffered before this method returns. Only player one reads the panel.
        /// </summary>
        public void StartTouchThread()
        {
            if (this.Index == PlayerIndex.One)
            {
                SharedValues.DebugOutPutText.AddDebugOutput("TouchThread*", "TouchThreadCount:" + threadCounter);
                threadCounter = threadCounter + 1;

                Parallel.Invoke(SetNextTouchState);
            }
        }

        /// <summary>
        /// Appends the current panel reading to the buffer that the TouchState getter takes on its
        /// next refill.
        /// </summary>
        void SetNextTouchState()
        {

                lock (TouchStateLock)
                {
                    nextTouchState.AddRange(TouchPanel.GetState());
                }
            
        }


        /// <summary>
        /// Index keeps its default value, PlayerIndex.One, so touch handling is active for a pad
        /// built this way.
        /// </summary>
        public GamePlayerPad()
        {
            this.TouchLocationStatesAllowed = new List<TouchLocationState>() { TouchLocationState.Pressed, TouchLocationState.Moved };
            nextTouchState = new List<TouchLocation>();
        }
        public GamePlayerPad(PlayerIndex padIndex)
        {
            this.TouchLocationStatesAllowed = new List<TouchLocationState>() { TouchLocationState.Pressed, TouchLocationState.Moved };
            nextTouchState = new List<TouchLocation>();
            this.Index = padIndex;
        }


        /// <summary>
        /// Touch states that count as presses in CheckTouchState and the parameterless
        /// CheckTouchStateIds. The default is Pressed and Moved, so Released touches add nothing.
        /// </summary>
        public List<TouchLocationState> TouchLocationStatesAllowed;

        public List<TouchLocation> nextTouchState;
        public List<TouchLocation> currentTouchState;


        /// <summary>
        /// Maps each allowed touch in the TouchState snapshot to buttons through the touch boxes.
        /// Only if that yields nothing are Pressed touches in a fresh panel reading mapped instead.
        /// That fresh reading is also appended to nextTouchState, so a later TouchState refill sees
        /// it.
        /// </summary>
        public List<GamePadButton> CheckTouchState()
        {
            List<GamePadButton> obj = new List<GamePadButton>();

            if (this.Index == PlayerIndex.One)
            {

                TouchCollection state = TouchState;
                foreach (TouchLocation tl in state)
                {
                    if (((tl.State == TouchLocationState.Pressed) && TouchLocationStatesAllowed.Contains(TouchLocationState.Pressed)) || ((tl.State == TouchLocationState.Moved) && TouchLocationStatesAllowed.Contains(TouchLocationState.Moved)) || ((tl.State == TouchLocationState.Released) && TouchLocationStatesAllowed.Contains(TouchLocationState.Released)) || ((tl.State == TouchLocationState.Invalid) && TouchLocationStatesAllowed.Contains(TouchLocationState.Invalid)))
                    {
                        SharedValues.DebugOutPutText.AddDebugOutput(tl.State + "*", tl.State.ToString());
                        obj.AddRange(GamePlayerTouchBoxes.CheckButtonTouchedLocation(tl.Position.X, tl.Position.Y));

                    }
                }


                if (gesturesSetup == false)
                {

                    SharedValues.DebugOutPutText.AddDebugOutput("POS1*", "POS1");
                    TouchPanel.EnabledGestures = GestureType.Tap;
                    gesturesSetup = true;

                }

                // one reading of the touch panel a frame: a second reading would no longer see the presses
                TouchCollection gesturescollection = TouchPanel.GetState();
                // The fresh reading adds buttons only when the buffered snapshot produced none, so
                // the same press is not mapped from both readings in one call.
                if (obj.Count == 0)
                {

                    foreach (var gesture in gesturescollection)
                    {
                        SharedValues.DebugOutPutText.AddDebugOutput("POS4*", "POS4");
                        if (gesture.State == TouchLocationState.Pressed)
                        {
                            SharedValues.DebugOutPutText.AddDebugOutput("POS5*", "POS5");
                            obj.AddRange(GamePlayerTouchBoxes.CheckButtonTouchedLocation(gesture.Position.X, gesture.Position.Y));
                        }
                    }

                }

                // The lock is needed because the StartTouchThread task appends to the same list.
                lock (TouchStateLock)
                {
                    nextTouchState.AddRange(gesturescollection);
                }



                SharedValues.DebugOutPutText.AddDebugOutput("Pressed1*", obj.Count.ToString());
            }
            return obj;
        }

        /// <summary>
        /// Delegates to the overload with TouchLocationStatesAllowed; any other player gets an
        /// empty list.
        /// </summary>
        public List<String> CheckTouchStateIds()
        {
            List<String> obj = new List<String>();

            if (this.Index == PlayerIndex.One)
            {
                obj = CheckTouchStateIds(TouchLocationStatesAllowed);
                SharedValues.DebugOutPutText.AddDebugOutput("Pressed2*", obj.Count.ToString());

            }
            return obj;
        }

        /// <summary>
        /// Unlike CheckTouchState, Invalid touches are never accepted and no fresh panel reading is
        /// used as a fallback. Each matching touch is mapped to ids through CheckIDTouchedLocation.
        /// </summary>
        public List<String> CheckTouchStateIds(List<TouchLocationState> touchLocationStates)
        {
            List<String> obj = new List<String>();

            if (this.Index == PlayerIndex.One)
            {

                TouchCollection state = TouchState;

                foreach (TouchLocation tl in state)
                {
                    if (((tl.State == TouchLocationState.Pressed) && touchLocationStates.Contains(TouchLocationState.Pressed))
                        || ((tl.State == TouchLocationState.Moved) && touchLocationStates.Contains(TouchLocationState.Moved))
                        || ((tl.State == TouchLocationState.Released) && touchLocationStates.Contains(TouchLocationState.Released)))
                    {
                        obj.AddRange(GamePlayerTouchBoxes.CheckIDTouchedLocation(tl.Position.X, tl.Position.Y));

                    }
                }
            }
            return obj;
        }

        /// <summary>
        /// The buttons are kept only if the lock has expired, and the lock is renewed either way.
        /// Example with MaxKeyPressLock 10: a call at t=0 stores the buttons and locks until t=10;
        /// a call at t=5 stores an empty list and moves the lock to t=15.
        /// </summary>
        public void SetPressed(List<GamePadButton> buttons)
        {

            currentlyPressed = new List<GamePadButton>();
            if (this.KeyPressLock < DateTime.Now)
            {
                currentlyPressed.AddRange(buttons);
            }
            this.KeyPressLock = DateTime.Now.AddMilliseconds(this.MaxKeyPressLock);

        }

        /// <summary>
        /// Same lock rule as the list overload, for a single button.
        /// </summary>
        public void SetPressed(GamePadButton button)
        {

            currentlyPressed = new List<GamePadButton>();
            if (this.KeyPressLock < DateTime.Now)
            {
                List<GamePadButton> tmpbtns = new List<GamePadButton>();
                tmpbtns.Add(button);
                currentlyPressed = tmpbtns;
            }
            this.KeyPressLock = DateTime.Now.AddMilliseconds(this.MaxKeyPressLock);

        }

        /// <summary>
        /// Sources are read only when nothing is cached, in the order gamepad, touch, keyboard. The
        /// same button can appear more than once if several sources press it. While the lock is
        /// active, an empty list is cached. A non-null cache is returned without checking the lock.
        /// </summary>
        public List<GamePadButton> GetPressed()
        {
            if (currentlyPressed == null)
            {
                currentlyPressed = new List<GamePadButton>();
                if (this.KeyPressLock < DateTime.Now)
                {
                    currentlyPressed.AddRange(CheckGamePadState(this.PadState));
                    currentlyPressed.AddRange(CheckTouchState());
                    // the keyboard's keys press the buttons they stand for (GameKeyboardKeys.PlayerKeys)
                    currentlyPressed.AddRange(GameObjects.GamePlayers.Keyboard.GameKeyboardKeys.PlayerKeys.Where(key => Index == PlayerIndex.One && Microsoft.Xna.Framework.Input.Keyboard.GetState().IsKeyDown(key.Value)).Select(key => key.Key));
                }
                this.KeyPressLock = DateTime.Now.AddMilliseconds(this.MaxKeyPressLock);
            }


            if (currentlyPressed.Count > 0)
            {
                SharedValues.DebugOutPutText.AddDebugOutput("Pressed3*", "Cur Pressed: " + currentlyPressed.Count);
            }

            return currentlyPressed;
        }

        public List<String> GetPressedIds()
        {


            // Ids are read only when none are cached and the id lock has expired. Otherwise the
            // cached list is returned, or a new empty list that is not stored.
            if (currentlyPressedIds == null && this.KeyIdPressLock < DateTime.Now)
            {
                // the touch panel is read with the buttons, also for a screen whose rules ask only for ids
                GetPressed();
                // GetPressed has already filled currentTouchState, so the ids below are mapped
                // from the same touch snapshot the buttons used.
                currentlyPressedIds = new List<String>();

                currentlyPressedIds.AddRange(CheckTouchStateIds());
                this.KeyIdPressLock = DateTime.Now.AddMilliseconds(this.MaxKeyPressLock);

            }

            return currentlyPressedIds ?? new List<String>();
        }

        /// <summary>
        /// Any nonzero stick value counts as a direction: a left stick X of -0.1 adds
        /// LEFTSTICK_LEFT. Each axis gives at most one of its two directions, and a diagonal gives
        /// one entry per axis.
        /// </summary>
        private List<GamePadButton> CheckGamePadState(GamePadState state)
        {
            List<GamePadButton> obj = new List<GamePadButton>();

            if (state.ThumbSticks.Left.X < 0)
            {
                obj.Add(GamePadButton.LEFTSTICK_LEFT);
            }

            if (state.ThumbSticks.Left.X > 0)
            {
                obj.Add(GamePadButton.LEFTSTICK_RIGHT);
            }

            if (state.ThumbSticks.Left.Y > 0)
            {
                obj.Add(GamePadButton.LEFTSTICK_UP);
            }

            if (state.ThumbSticks.Left.Y < 0)
            {
                obj.Add(GamePadButton.LEFTSTICK_DOWN);
            }





            if (state.ThumbSticks.Right.X < 0)
            {
                obj.Add(GamePadButton.RIGHTSTICK_LEFT);
            }

            if (state.ThumbSticks.Right.X > 0)
            {
                obj.Add(GamePadButton.RIGHTSTICK_RIGHT);
            }

            if (state.ThumbSticks.Right.Y > 0)
            {
                obj.Add(GamePadButton.RIGHTSTICK_UP);
            }

            if (state.ThumbSticks.Right.Y < 0)
            {
                obj.Add(GamePadButton.RIGHTSTICK_DOWN);
            }




            // Digital inputs add one entry each when pressed, in the order d-pad, face buttons,
            // Back and Start, shoulders, then stick clicks.
            if (state.DPad.Down == ButtonState.Pressed)
            {
                obj.Add(GamePadButton.DPAD_DOWN);
            }

            if (state.DPad.Up == ButtonState.Pressed)
            {
                obj.Add(GamePadButton.DPAD_UP);
            }

            if (state.DPad.Left == ButtonState.Pressed)
            {
                obj.Add(GamePadButton.DPAD_LEFT);
            }

            if (state.DPad.Right == ButtonState.Pressed)
            {
                obj.Add(GamePadButton.DPAD_RIGHT);
            }





            if (state.Buttons.A == ButtonState.Pressed)
            {
                obj.Add(GamePadButton.A);
            }

            if (state.Buttons.B == ButtonState.Pressed)
            {
                obj.Add(GamePadButton.B);
            }

            if (state.Buttons.X == ButtonState.Pressed)
            {
                obj.Add(GamePadButton.X);
            }

            if (state.Buttons.Y == ButtonState.Pressed)
            {
                obj.Add(GamePadButton.Y);
            }

            if (state.Buttons.Back == ButtonState.Pressed)
            {
                obj.Add(GamePadButton.BACK);
            }

            if (state.Buttons.Start == ButtonState.Pressed)
            {
                obj.Add(GamePadButton.START);
            }


            if (state.Buttons.LeftShoulder == ButtonState.Pressed)
            {
                obj.Add(GamePadButton.LEFT_BUTTON);
            }

            if (state.Buttons.RightShoulder == ButtonState.Pressed)
            {
                obj.Add(GamePadButton.RIGHT_BUTTON);
            }

            if (state.Buttons.LeftStick == ButtonState.Pressed)
            {
                obj.Add(GamePadButton.LEFTSTICK_PRESSED);
            }

            if (state.Buttons.RightStick == ButtonState.Pressed)
            {
                obj.Add(GamePadButton.RIGHTSTICK_PRESSED);
            }






            // Trigger values are analog, and any value above zero counts as a press.
            if (state.Triggers.Left > 0)
            {
                obj.Add(GamePadButton.LEFT_TRIGGER);
            }

            if (state.Triggers.Right > 0)
            {
                obj.Add(GamePadButton.RIGHT_TRIGGER);
            }


            return obj;
        }

        /// <summary>
        /// Only delegates to GamePlayerTouchBoxes; the pad itself holds no touch-area state.
        /// </summary>
        public void UpdateTouchLocations()
        {
            GamePlayerTouchBoxes.UpdateGameSpriteTouchLocations();
        }

    }
}
