/*
 * Checks how player one's pad turns taps and key presses into pressed buttons and ids: touch areas
 * as rectangles, triangles and sprite boxes with and without a 2D camera, the pad's press locks
 * and allowed touch states, the on-screen gamepad in its layouts, and keyboard keys, along with
 * looking players up by pad, by AI or by having neither. The constructor waits out the loading
 * screen, moves to a PlayGameScreen, resets the pad's allowed touch states and adds a Recorder as
 * a before-update rule, so every frame appends what the pad reports to its lists. Tap clears those
 * lists, pushes a real SDL click and runs frames, and the tests then read what was recorded.
 * Camera, press lock, on-screen pad and keyboard settings that a test changes are put back in
 * finally blocks.
 */
using System.Collections.Generic;
using System.Linq;
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using GameObjects.GamePlayers;
using GameObjects.GamePlayers.AI;
using GameObjects.GamePlayers.GamePad;
using GameObjects.GamePlayers.Keyboard;
using GameObjects.GameRules;
using GameObjects.GameScreens;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Xunit;

namespace ColourQuiz.Tests
{
    /// <summary>
    /// The game framework's input: players, the pad's buttons and ids from touches, the on-screen gamepad and keys
    /// </summary>
    [Collection("Game")]
    public class InputTests
    {
        private readonly GameDriver driver;
        /// <summary>
        /// One Recorder per test instance; the constructor registers it and Tap hands this same
        /// object back.
        /// </summary>
        private readonly Recorder recorder = new Recorder();

        public InputTests(GameDriver driver)
        {
            this.driver = driver;
            driver.StepUntil(() => !(GameScreenManager.CurrentScreen is LoadingScreen), 20);
            driver.Do(() =>
            {
                GameScreenManager.ChangeScreen(new PlayGameScreen());
                // Another test limits the pad to Released touches, so starting from a new pad's
                // states keeps that from carrying over.
                GameDriver.PadTouchStatesAsNew();
                GameRuleManager.AddBeforeUpdateRule(recorder);
            });
        }

        /// <summary>
        /// A game's rule that notes each frame what player one's pad gives
        /// </summary>
        private class Recorder : GameRule
        {
            /// <summary>
            /// The lists grow every frame the rule runs, so a held button shows up several times;
            /// this is why the tests compare with Distinct or Contains.
            /// </summary>
            public List<GamePadButton> Buttons = new List<GamePadButton>();
            public List<string> Ids = new List<string>();

            public Recorder()
                : base("Recorder", "Notes the pressed buttons and ids")
            {
            }

            /// <summary>
            /// Check does all the work by reading player one's pad; Action has nothing to do.
            /// </summary>
            public override void Check()
            {
                Buttons.AddRange(SharedValues.Players[0].GamePad.GetPressed());
                Ids.AddRange(SharedValues.Players[0].GamePad.GetPressedIds());
            }

            public override void Action()
            {
            }
        }

        /// <summary>
        /// Taps the point and gives the buttons and ids the pad gave for it
        /// </summary>
        private Recorder Tap(Point point)
        {
            // Frames run for 0.05 seconds before the lists are cleared, and for 0.3 seconds after
            // the click, so the game has read the SDL events and the pad has reported them before
            // the lists are returned.
            driver.StepFor(0.05);
            driver.Do(() =>
            {
                recorder.Buttons.Clear();
                recorder.Ids.Clear();
            });
            GameDriver.Tap(point);
            driver.StepFor(0.3);
            // The returned object is the shared recorder, not a copy, so its lists change again at
            // the next Tap.
            return recorder;
        }

        [Fact]
        public void PlayersAreFoundByTheirPadTheirAIOrHavingNeither()
        {
            driver.Do(() =>
            {
                // SharedValues.Players is global, so the original list is kept and restored in
                // finally even if an assertion fails.
                List<GamePlayer> game = SharedValues.Players;
                GamePlayer one = new GamePlayer("One", PlayerIndex.One);
                GamePlayer two = new GamePlayer("Two", PlayerIndex.Two);
                GamePlayer alsoTwo = new GamePlayer("AlsoTwo", PlayerIndex.Two);
                // Setting GamePad to null leaves these players without a pad; the one with an AI
                // counts as an AI player, and the one with neither counts as unassigned.
                GamePlayer computer = new GamePlayer("Computer") { GamePad = null };
                computer.GameAI = new AI_RandomNumbers();
                GamePlayer unassigned = new GamePlayer("Unassigned") { GamePad = null };
                SharedValues.Players = new List<GamePlayer> { one, two, alsoTwo, computer, unassigned };
                try
                {
                    // two and alsoTwo share pad 2, so the single lookup is expected to give the
                    // first in list order and the plural lookup both in order; pad 3, which no
                    // player has, gives null.
                    Assert.Same(two, SharedValues.GetPlayerWithPadNumber(2));
                    Assert.Equal(new[] { two, alsoTwo }, SharedValues.GetPlayersWithPadNumber(2));
                    Assert.Equal(new[] { one }, SharedValues.GetPlayersWithPadNumber(1));
                    Assert.Null(SharedValues.GetPlayerWithPadNumber(3));
                    Assert.Equal(new[] { computer }, SharedValues.GetGameAIPlayers());
                    Assert.Equal(new[] { unassigned }, SharedValues.GetUnAssignedGamePlayers());
                }
                finally
                {
                    SharedValues.Players = game;
                }
            });
        }

        [Fact]
        public void ATouchPressesTheButtonsAndIdsWhoseAreaHoldsItAlsoUnderTheCamera()
        {
            GameSprite box = null;
            driver.Do(() =>
            {
                // The button and id areas overlap: (20, 20) lies in both the A rectangle and the
                // Door rectangle, and (220, 20) lies in the triangle with corners (200, 0), (300,
                // 0), (200, 100) that B and Roof share.
                GamePlayerTouchBoxes.AddButtonAsRectangle(GamePadButton.A, new Rectangle(0, 0, 100, 100));
                GamePlayerTouchBoxes.AddButtonAsTriangle(GamePadButton.B, new Vector3(200, 0, 0), new Vector3(300, 0, 0), new Vector3(200, 100, 0));
                GamePlayerTouchBoxes.AddIDAsRectangle("Door", new Rectangle(0, 0, 50, 50));
                GamePlayerTouchBoxes.AddIDAsTriangle("Roof", new Vector3(200, 0, 0), new Vector3(300, 0, 0), new Vector3(200, 100, 0));
                // The box covers (0, 300) to (100, 400), so (50, 350) is its centre; it gets X
                // from SetTouchBox, Y added afterwards, and the id Box.
                box = new GameSprite("Box*", TextureStore.GetTexture("Pixel"), 0, 300) { Position = new Rectangle(0, 300, 100, 100) };
                GamePlayerTouchBoxes.SetTouchBox(box, new List<GamePadButton> { GamePadButton.X });
                GamePlayerTouchBoxes.AddToTouchBoxWithId(box, new List<string> { "Box" });
                GamePlayerTouchBoxes.AddButtonToTouchBox(box, new List<GamePadButton> { GamePadButton.Y });
            });
            Recorder touched = Tap(new Point(20, 20));
            Assert.Contains(GamePadButton.A, touched.Buttons);
            Assert.Contains("Door", touched.Ids);
            Assert.DoesNotContain(GamePadButton.B, touched.Buttons);

            touched = Tap(new Point(220, 20));
            Assert.Equal(new[] { GamePadButton.B }, touched.Buttons.Distinct());
            Assert.Equal(new[] { "Roof" }, touched.Ids.Distinct());
            // (290, 90) is inside the triangle's bounding square but past its slanted edge, where
            // x + y = 300, so the triangle is tested by its shape and not its bounds.
            Assert.Empty(Tap(new Point(290, 90)).Buttons);

            touched = Tap(new Point(50, 350));
            // X is expected before Y, in the order the buttons were given to the box.
            Assert.Equal(new[] { GamePadButton.X, GamePadButton.Y }, touched.Buttons.Distinct());
            Assert.Equal(new[] { "Box" }, touched.Ids.Distinct());

            driver.Do(() =>
            {
                // With the camera at (100, 0), the box's area is expected to follow the view:
                // (150, 350) hits it and (50, 350) does not, until FixedPosition makes (50, 350)
                // hit it again.
                GamePlayerTouchBoxes.useCamera2D = true;
                SpriteBatchActionsBackup.Set2DCamera(100, 0);
            });
            try
            {
                Assert.Empty(Tap(new Point(50, 350)).Ids);
                Assert.Equal(new[] { "Box" }, Tap(new Point(150, 350)).Ids.Distinct());
                driver.Do(() => box.FixedPosition = true);
                Assert.Equal(new[] { "Box" }, Tap(new Point(50, 350)).Ids.Distinct());
            }
            finally
            {
                // Restored in finally so a failed assertion does not leave the camera offset for
                // later tests.
                driver.Do(() =>
                {
                    GamePlayerTouchBoxes.useCamera2D = false;
                    SpriteBatchActionsBackup.Set2DCamera(0, 0);
                });
            }

            // Removing the box's id leaves its buttons, and the same tap still presses them;
            // ClearAllTouchBoxes then also removes the A rectangle and Door.
            driver.Do(() => GamePlayerTouchBoxes.RemoveTouchBoxWithId(box));
            Assert.Empty(Tap(new Point(50, 350)).Ids);
            Assert.NotEmpty(Tap(new Point(50, 350)).Buttons);
            driver.Do(() => GamePlayerTouchBoxes.ClearAllTouchBoxes());
            touched = Tap(new Point(20, 20));
            Assert.Empty(touched.Buttons);
            Assert.Empty(touched.Ids);
        }

        [Fact]
        public void APadReadsItsInputOnceAFrameWaitsOutItsLockAndGivesTheTouchStatesItIsAllowed()
        {
            // Player one's pad object is read once on the game thread, and after that it is
            // changed only inside driver.Do.
            GamePlayerPad pad = driver.Get(() => SharedValues.Players[0].GamePad);
            driver.Do(() =>
            {
                GamePlayerTouchBoxes.AddButtonAsRectangle(GamePadButton.A, new Rectangle(0, 0, 100, 100));
                GamePlayerTouchBoxes.AddIDAsRectangle("Door", new Rectangle(0, 0, 100, 100));
                // The click pushes a press and then a release, so A and Door are still recorded
                // when only Released touches are allowed.
                pad.TouchLocationStatesAllowed = new List<TouchLocationState> { TouchLocationState.Released };
            });
            Recorder touched = Tap(new Point(20, 20));
            Assert.Equal(new[] { GamePadButton.A }, touched.Buttons.Distinct());
            Assert.Equal(new[] { "Door" }, touched.Ids.Distinct());

            driver.Do(() =>
            {
                // SetPressed is expected to show in GetPressed at once, without running a frame.
                pad.SetPressed(GamePadButton.START);
                Assert.Equal(new[] { GamePadButton.START }, pad.GetPressed());
                GameObjects.GameManagers.GameManager.ResetGamePadInput();
                // Locks dated a minute ahead, with MaxKeyPressLock raised to 60000, are expected
                // to block both buttons and ids for the whole tap; finally sets them back to 1 and
                // to the current time.
                pad.MaxKeyPressLock = 60000;
                pad.KeyPressLock = System.DateTime.Now.AddMinutes(1);
                pad.KeyIdPressLock = System.DateTime.Now.AddMinutes(1);
            });
            try
            {
                touched = Tap(new Point(20, 20));
                Assert.Empty(touched.Buttons);
                Assert.Empty(touched.Ids);
            }
            finally
            {
                driver.Do(() =>
                {
                    pad.MaxKeyPressLock = 1;
                    pad.KeyPressLock = System.DateTime.Now;
                    pad.KeyIdPressLock = System.DateTime.Now;
                });
            }
        }

        [Fact]
        public void TheOnScreenGamepadsButtonsPressThePadAndSwitchingSidesLeavesNoOldArea()
        {
            driver.Do(() =>
            {
                // The four-button display is added twice, and the later single START area shows
                // that a second add does not stack touch areas.
                GamePlayerPadDisplay.StartButton = true;
                GamePlayerPadDisplay.AddGamePadDisplay_WithButtons(4);
                GamePlayerPadDisplay.AddGamePadDisplay_WithButtons(4);
            });
            try
            {
                // Sprite centres are read once, keyed by GraphicName, and later taps reuse them
                // after the layout changes.
                Dictionary<string, Point> at = driver.Get(() => GamePlayerPadDisplay.Sprites.ToDictionary(sprite => sprite.GraphicName, sprite => sprite.Position.Center));
                Assert.Equal(GamePadButton.A, Assert.Single(Tap(at["JoyPadButtonA*"]).Buttons.Distinct()));
                Assert.Contains(GamePadButton.START, Tap(at["JoypadStartButton*"]).Buttons);
                Assert.Equal(1, driver.Get(() => GamePlayerTouchBoxes.PlayerTouchBox.Values.Count(buttons => buttons.Contains(GamePadButton.START))));
                Rectangle pad = driver.Get(() => GamePlayerPadDisplay.JoyPad.Position);
                // This point is on the centre column, an eighth of the pad's height below its top,
                // and is expected to press only DPAD_UP.
                Point up = new Point(pad.Center.X, pad.Top + pad.Height / 8);
                Assert.Equal(new[] { GamePadButton.DPAD_UP }, Tap(up).Buttons.Distinct());

                // The PADRIGHT pad is switched over and must end wholly left of where it was; its
                // old up point presses nothing, and the new one gives DPAD_UP, so no old area
                // survives the switch.
                driver.Do(() => GamePlayerPadDisplay.AddGamePadDisplay(GameObjects.GamePlayers.GamePad.GamePadType.PADRIGHT));
                Rectangle right = driver.Get(() => GamePlayerPadDisplay.JoyPad.Position);
                driver.Do(() => GamePlayerPadDisplay.SwitchJoyPadSide());
                Rectangle moved = driver.Get(() => GamePlayerPadDisplay.JoyPad.Position);
                Assert.True(moved.Right < right.Left);
                Assert.Empty(Tap(new Point(right.Center.X, right.Top + right.Height / 8)).Buttons);
                Assert.Equal(new[] { GamePadButton.DPAD_UP }, Tap(new Point(moved.Center.X, moved.Top + moved.Height / 8)).Buttons.Distinct());
                driver.Do(() => GamePlayerPadDisplay.SetJoyPadSideRight());
                Assert.Contains(GamePadButton.START, Tap(at["JoypadStartButton*"]).Buttons);

                // LEFT_RIGHT splits the pad into halves: 5 pixels in from the left edge gives
                // DPAD_LEFT, 5 in from the right edge gives DPAD_RIGHT, and A's earlier centre now
                // presses nothing.
                driver.Do(() => GamePlayerPadDisplay.AddGamePadDisplay(GameObjects.GamePlayers.GamePad.GamePadType.LEFT_RIGHT));
                Rectangle leftRight = driver.Get(() => GamePlayerPadDisplay.JoyPad.Position);
                Point left = new Point(leftRight.Left + 5, leftRight.Center.Y);
                Assert.Equal(new[] { GamePadButton.DPAD_LEFT }, Tap(left).Buttons.Distinct());
                Assert.Empty(Tap(at["JoyPadButtonA*"]).Buttons);
                Point rightHalf = new Point(leftRight.Right - 5, leftRight.Center.Y);
                Assert.Equal(new[] { GamePadButton.DPAD_RIGHT }, Tap(rightHalf).Buttons.Distinct());
                // The one-button layout is expected to leave PlayerTouchButtonRectangle without a
                // single key.
                driver.Do(() => GamePlayerPadDisplay.AddGamePadDisplay(GameObjects.GamePlayers.GamePad.GamePadType.PAD_ONE_BUTTON));
                Assert.Empty(driver.Get(() => GamePlayerTouchBoxes.PlayerTouchButtonRectangle.Keys.ToList()));
            }
            finally
            {
                driver.Do(() =>
                {
                    // Restored in finally so no later test starts with the on-screen pad shown or
                    // a start button set.
                    GamePlayerPadDisplay.StartButton = false;
                    GamePlayerPadDisplay.RemoveCurrentDisplayedJoyPad();
                });
            }
        }

        [Fact]
        public void TheKeyboardsKeysPressTheirButtonsAndTypeTheirLetters()
        {
            // typed is made on the test thread and passed by ref to the rule, and StepUntil then
            // polls its Value on the game thread.
            GameText typed = new GameText();
            driver.Do(() =>
            {
                GameKeyboardKeys keys = new GameKeyboardKeys();
                // Tab is mapped to SPACE, and the test expects Tab to add a space after the Q.
                keys.SetKey(GamePadButton.SPACE, Keys.Tab);
                typed.Value = "";
                GameRuleManager.AddBeforeUpdateRule(new Rule_KeyboardRecordInput(ref typed));
                recorder.Buttons.Clear();
            });
            try
            {
                // The q key is held down until the text reads an upper-case Q, and only then
                // released; the recorder must also have seen _q.
                GameDriver.Key(20, 'q', true);
                driver.StepUntil(() => typed.Value == "Q", 2);
                GameDriver.Key(20, 'q', false);
                Assert.Contains(GamePadButton._q, recorder.Buttons);
                Assert.Equal("Q", GameKeyboardKeys.GamePadButtonInputLetter[GamePadButton._q]);

                driver.StepFor(0.2);
                GameDriver.Key(43, '\t', true);
                driver.StepUntil(() => typed.Value == "Q ", 2);
                GameDriver.Key(43, '\t', false);
            }
            finally
            {
                // PlayerKeys is static, so it is emptied here whether or not the assertions
                // passed.
                driver.Do(() => GameKeyboardKeys.PlayerKeys.Clear());
            }
        }
    }
}
