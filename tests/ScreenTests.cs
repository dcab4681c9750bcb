/*
 * Drives a running game through the shared GameDriver to check how the framework changes screens.
 * Each test builds a starting screen, registers touch boxes or rules on it, then taps the button
 * area or presses Back and checks which screen instance the game reached. Leave does most of this
 * work: it shows the screen and runs the set-up, lets the game step, performs the leaving action
 * and steps until the current screen changes. It then returns that screen to WentTo for a
 * reference comparison. Further tests cover a game-defined transition, grid cell numbering,
 * transition box atlases, overlays and the layout of the options screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameObjects;
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using GameObjects.GamePlayers.GamePad;
using GameObjects.GameRules;
using GameObjects.GameRules.LevelComplete;
using GameObjects.GameScreens;
using GameObjects.GameScreens.ScreenTransitions;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace ColourQuiz.Tests
{
    /// <summary>
    /// The game framework's screens: menus and the rules that change screen, transitions, overlays and options
    /// </summary>
    [Collection("Game")]
    public class ScreenTests
    {
        /// <summary>
        /// Tests in the "Game" xUnit collection run one after another, so they can share this
        /// driver and the static GameScreenManager and GameRuleManager state without racing.
        /// </summary>
        private readonly GameDriver driver;

        public ScreenTests(GameDriver driver)
        {
            this.driver = driver;
            // xUnit creates a new instance for every test, so this wait runs before each test and
            // each one starts after the loading screen has gone.
            driver.StepUntil(() => !(GameScreenManager.CurrentScreen is LoadingScreen), 20);
            driver.Do(GameDriver.PadTouchStatesAsNew);
        }

        /// <summary>
        /// Both the touch boxes and the sprites use this rectangle, so one tap at its centre, (140,
        /// 220), hits whichever of them a case has set up.
        /// </summary>
        private static readonly Rectangle ButtonArea = new Rectangle(100, 200, 80, 40);

        private static GameSprite Button(string name)
        {
            // The sprite starts at the area's corner, and the next line sets Position to the whole
            // 80 by 40 rectangle so the sprite covers the same box that TapButton hits.
            GameSprite sprite = new GameSprite(name, TextureStore.GetTexture("Pixel"), ButtonArea.X, ButtonArea.Y);
            sprite.Position = ButtonArea;
            return sprite;
        }

        /// <summary>
        /// Shows the screen, sets up what leaves it, leaves it the given way and gives the screen the game goes to
        /// </summary>
        private GameScreen Leave(GameScreen from, Action setUp, Action leave)
        {
            // setUp runs right after ChangeScreen, in the same call, so its buttons and rules are
            // registered while the starting screen is current.
            driver.Do(() =>
            {
                GameScreenManager.ChangeScreen(from);
                setUp();
            });
            // The game steps for a moment on the starting screen before the leaving action, so its
            // rules get to see at least one update.
            driver.StepFor(0.1);
            leave();
            // This waits up to 5 for any change away from the starting screen; whatever screen is
            // current afterwards is returned, and WentTo judges it.
            driver.StepUntil(() => GameScreenManager.CurrentScreen != from, 5);
            return driver.Get(() => GameScreenManager.CurrentScreen);
        }

        /// <summary>
        /// Whether the game went to the screen expected (compared here, on the test's thread, without showing them)
        /// </summary>
        private static void WentTo(object expected, object screen)
        {
            // Only the same instance passes, not just a screen of the same type; a null screen
            // turns into an empty name in the message.
            Assert.True(ReferenceEquals(expected, screen), "the game went to " + screen?.GetType().Name + ", not to the screen expected");
        }

        private static void TapButton()
        {
            GameDriver.Tap(ButtonArea.Center);
        }

        [Fact]
        public void TheButtonRulesGoToTheirScreenWhenTheirButtonIsTouched()
        {
            // One target instance serves all three cases, and each case leaves from a fresh
            // PlayGameScreen so that a change can always be observed.
            PlayGameScreen to = new PlayGameScreen();
            WentTo(to, Leave(new PlayGameScreen(), () =>
            {
                GamePlayerTouchBoxes.AddButtonAsRectangle(GamePadButton.START, ButtonArea);
                GameRuleManager.AddBeforeUpdateRule(new Rule_StartWithStartButton(to));
            }, TapButton));
            // The second case maps the touch box to button A and uses the general go-to rule for A
            // instead of the start rule.
            WentTo(to, Leave(new PlayGameScreen(), () =>
            {
                GamePlayerTouchBoxes.AddButtonAsRectangle(GamePadButton.A, ButtonArea);
                GameRuleManager.AddBeforeUpdateRule(new Rule_GotoScreenWithButton(to, GamePadButton.A));
            }, TapButton));
            // The third case registers the box under the id "B", not as a GamePadButton, but the
            // rule still waits for GamePadButton.B.
            WentTo(to, Leave(new PlayGameScreen(), () =>
            {
                GamePlayerTouchBoxes.AddIDAsRectangle("B", ButtonArea);
                GameRuleManager.AddBeforeUpdateRule(new Rule_GotoScreenWithButton(to, GamePadButton.B));
            }, TapButton));
        }

        [Fact]
        public void TheSpriteRulesGoToTheirScreenWhenTheirSpriteIsTouched()
        {
            PlayGameScreen to = new PlayGameScreen();
            // The three cases use the constructor with no flag, with false and with true, and each
            // is expected to reach the same target.
            WentTo(to, Leave(new PlayGameScreen(), () => GameRuleManager.AddBeforeUpdateRule(new Rule_StartWithSpriteTouched(Button("Start*"), to)), TapButton));
            WentTo(to, Leave(new PlayGameScreen(), () => GameRuleManager.AddBeforeUpdateRule(new Rule_StartWithSpriteTouched(Button("Start*"), false, to)), TapButton));
            WentTo(to, Leave(new PlayGameScreen(), () => GameRuleManager.AddBeforeUpdateRule(new Rule_StartWithSpriteTouched(Button("Start*"), true, to)), TapButton));
            // This case only constructs a GoToScreenButton and adds no rule, yet the tap is still
            // expected to lead to `to`.
            WentTo(to, Leave(new PlayGameScreen(), () => new GoToScreenButton(Button("Go*"), to), TapButton));
            // Arguments are evaluated left to right, so ReturnToScreen is read before Leave runs
            // and the expected screen is the one set before this case.
            WentTo(GameScreenManager.ReturnToScreen, Leave(new PlayGameScreen(), () => GameRuleManager.AddBeforeUpdateRule(new Rule_MenuScreenWithSpriteTouched(Button("Menu*"))), TapButton));

            PlayGameScreen other = new PlayGameScreen();
            WentTo(other, Leave(new PlayGameScreen(), () =>
            {
                GameSprite second = Button("Second*");
                // The second sprite sits 100 pixels below the first, and the tap goes to (140,
                // 320), so only the second button is hit and the game must reach `other`.
                second.Position = new Rectangle(ButtonArea.X, ButtonArea.Y + 100, ButtonArea.Width, ButtonArea.Height);
                List<GoToScreenButton> buttons = new List<GoToScreenButton> { new GoToScreenButton(Button("First*"), to), new GoToScreenButton(second, other) };
                // Rules left over from the earlier cases in this test are cleared, so only the
                // list rule can react to the tap.
                GameRuleManager.RemoveAllRules();
                GameRuleManager.AddBeforeUpdateRule(new Rule_GoToScreensWithSpriteTouched(ref buttons));
            }, () => GameDriver.Tap(new Point(ButtonArea.Center.X, ButtonArea.Center.Y + 100))));
        }

        [Fact]
        public void AMenuGoesToItsNextScreenOnStartUnlessMadeWithoutItsBasicRulesAndBackGoesBack()
        {
            PlayGameScreen next = new PlayGameScreen();
            Texture2D background = driver.Get(() => TextureStore.GetTexture("Pixel"));
            // A MenuScreen built with the default constructor leaves for its next screen when
            // START is tapped.
            WentTo(next, Leave(new MenuScreen(background, next), () => GamePlayerTouchBoxes.AddButtonAsRectangle(GamePadButton.START, ButtonArea), TapButton));

            // With false as the third argument, the same START tap is expected to leave the menu
            // in place after 0.5 of stepping.
            MenuScreen withoutRules = new MenuScreen(background, next, false);
            driver.Do(() =>
            {
                GameScreenManager.ChangeScreen(withoutRules);
                GamePlayerTouchBoxes.AddButtonAsRectangle(GamePadButton.START, ButtonArea);
            });
            TapButton();
            driver.StepFor(0.5);
            WentTo(withoutRules, driver.Get(() => GameScreenManager.CurrentScreen));
            // Back from the menu is expected to reach `next`, which was current before the menu
            // was shown because the first case left the game there.
            WentTo(next, Leave(withoutRules, () => { }, GameDriver.PressBack));

            PlayGameScreen playing = new PlayGameScreen();
            // The exit rule is likewise expected to go back to the screen shown before, which is
            // `next` after the previous line.
            WentTo(next, Leave(playing, () => GameRuleManager.AddBeforeUpdateRule(new Rule_ExitWithBackButton()), GameDriver.PressBack));
            // Here too ReturnToScreen is read before Leave changes screens.
            WentTo(GameScreenManager.ReturnToScreen, Leave(new PlayGameScreen(), () => GameRuleManager.AddBeforeUpdateRule(new Rule_MenuScreenWithBackButton()), GameDriver.PressBack));
        }

        /// <summary>
        /// A game's own transition: tiles over the screen, two across, that close in frames and then open again
        /// </summary>
        private class TileTransition : ScreenTransition
        {
            /// <summary>
            /// Tiles is public so the test can read where the last Initialize placed them.
            /// </summary>
            public List<TransitionBoxItem_Mini> Tiles = new List<TransitionBoxItem_Mini>();
            /// <summary>
            /// Counts the Initialize calls, one for each time the transition has been started.
            /// </summary>
            public int Plays;
            private int frames;
            private TransitionAction playing;

            public override void Initialize()
            {
                base.Initialize();
                Plays++;
                // Four cells, numbered 0 to 3, with tiles 180 by 296; the test expects them at
                // (0,0), (180,0), (0,296) and (180,296).
                Tiles = Enumerable.Range(0, 4).Select(cell => new TransitionBoxItem_Mini("Pixel", 1, 1, 2, cell, 180, 296)).ToList();
                Tiles.ForEach(tile => tile.AddMe(0));
            }

            public override bool Update()
            {
                // The frame count restarts whenever CurrentAction changes, so each action gets its
                // own count of updates.
                if (playing != CurrentAction)
                {
                    playing = CurrentAction;
                    frames = 0;
                }
                frames++;
                Tiles.ForEach(tile => tile.AnimateMe(true));
                // On the first, second and third Update of an action, frames is 1, 2 and 3, so the
                // action reports complete on its third update.
                return isComplete;
            }

            public override void PutSpritesOnTop()
            {
                Tiles.ForEach(tile => tile.ReDrawMe());
            }

            public override bool isComplete
            {
                get { return frames >= 3; }
            }
        }

        [Fact]
        public void AScreenChangeWithATransitionPlaysItThenStartsTheNextScreenEachTime()
        {
            PlayGameScreen from = new PlayGameScreen();
            PlayGameScreen to = new PlayGameScreen();
            TileTransition transition = new TileTransition { Name = "Tiles" };
            // The same transition and screens are used twice, to check that the transition starts
            // again on the second change and is not skipped.
            for (int change = 1; change <= 2; change++)
            {
                WentTo(to, Leave(from, () =>
                {
                    from.TransitionScreen = transition;
                    GameRuleManager.AddBeforeUpdateRule(new Rule_StartWithSpriteTouched(Button("Start*"), to));
                }, TapButton));
                Assert.Equal(change, transition.Plays);
                // After each change, the previous screen must be the one that was left.
                WentTo(from, GameScreenManager.PreviousScreen);
            }
            // These positions come from the second Initialize, because Tiles is rebuilt on every
            // start.
            Assert.Equal(new[] { new Point(0, 0), new Point(180, 0), new Point(0, 296), new Point(180, 296) },
                transition.Tiles.Select(tile => tile.MySprite.Position.Location));
        }

        [Fact]
        public void GridCellsAreNumberedFromNoughtAndTheirPointsGiveTheNumberBack()
        {
            // Cells are numbered row by row at three per row: (2, 1) gives 1 × 3 + 2 = 5, and 6
            // gives column 0, row 2.
            Assert.Equal(0, MathHelpers.GetCellNumberFromPoint(3, 0, 0));
            Assert.Equal(5, MathHelpers.GetCellNumberFromPoint(3, 2, 1));
            Assert.Equal(new Point(2, 1), MathHelpers.GetPointFromCellNumber(3, 5));
            Assert.Equal(new Point(0, 2), MathHelpers.GetPointFromCellNumber(3, 6));
        }

        [Fact]
        public void TransitionBoxesKeepTheirOwnAtlasAndFrame()
        {
            driver.Do(() =>
            {
                TransitionBoxItem keys = new TransitionBoxItem("InputText", 4, 9, 0, 0, 10, 10);
                TransitionBoxItem pixel = new TransitionBoxItem("Pixel", 1, 1, 0, 0, 10, 10);
                TransitionBoxItem_Full full = new TransitionBoxItem_Full("InputText", 4, 9);
                // A further box on a different texture is made between the others to show that it
                // does not change their atlases.
                new TransitionBoxItem_Full("Pixel", 1, 1);
                // The "InputText" atlas is cut 4 by 9, giving 36 sprites, whether the box is a
                // plain one or a full one.
                Assert.Equal(36, keys.AtlasHandler.TotalSprites);
                Assert.Equal(36, full.AtlasHandler.TotalSprites);
                keys.AnimateMe(false);
                // pixel is animated between the two keys calls, so any frame shared between boxes
                // would show in keys' source rectangle.
                pixel.AnimateMe(true);
                keys.AnimateMe(false);
                Assert.Equal(new Rectangle(2, 0, 1, 1), keys.MySprite.SourcePosition);
            });
        }

        [Fact]
        public void TheOverlayBoxShowsItsTextAndGoesAndTheGameOverOverlayReturnsAfterFiveSeconds()
        {
            Func<bool> overlayShown = () => SpriteBatchActions.ScreenGraphics.Any(graphic => graphic.GraphicName == "OverlayBox*");
            driver.Do(() =>
            {
                OverLayBox.AddOverlay(new List<string> { "Paused" });
                Assert.True(overlayShown());
                // Adding and removing happen in one call, so nothing else runs between the checks
                // and the overlay's text is checked straight from the screen graphics.
                Assert.Contains(SpriteBatchActions.ScreenGraphics.OfType<GameText>(), text => text.Value == "Paused");
                OverLayBox.RemoveOverlay();
                Assert.False(overlayShown());
                Assert.DoesNotContain(SpriteBatchActions.ScreenGraphics.OfType<GameText>(), text => text.Value == "Paused");
            });

            WentTo(GameScreenManager.ReturnToScreen, Leave(new PlayGameScreen(), () => GameRuleManager.AddBeforeUpdateRule(new Rule_DisplayGameOverOverLayBox()), () =>
            {
                Assert.True(driver.Get(overlayShown));
                driver.StepFor(4);
                // Four seconds after the overlay appears, the game must still be on a
                // PlayGameScreen; Type objects are unique per type, so comparing them by reference
                // works here.
                WentTo(typeof(PlayGameScreen), driver.Get(() => GameScreenManager.CurrentScreen.GetType()));
            }));
            // Once the game has left the screen, the game-over overlay must be gone.
            Assert.False(driver.Get(overlayShown));
        }

        [Fact]
        public void TheOptionsScreenDrawsItsOptionsOneBelowTheOtherAndStartLeavesIt()
        {
            PlayGameScreen next = new PlayGameScreen();
            OptionsScreen options = new OptionsScreen(driver.Get(() => TextureStore.GetTexture("Pixel")), next);
            foreach (string name in new[] { "Sound", "Speed" })
            {
                // Each option is 300 by 120, and its first selection is placed 10 across and 30
                // down from the option's corner.
                AGameOption option = new AGameOption(name) { width = 300, height = 120, FirstSelection_X = 10, FirstSelection_Y = 30 };
                option.AddOptionSelection(new AGameOptionSelection { SelectionName = name + "On" });
                option.AddOptionSelection(new AGameOptionSelection { SelectionName = name + "Off" });
                options.AddGameOption(option);
            }
            // Options are stacked: Speed starts the gap below Sound's bottom edge.
            Assert.Equal(options.GameOptions["Sound"].Position.Bottom + options.GapBetweenOptions, options.GameOptions["Speed"].Position.Y);

            WentTo(next, Leave(options, () => GamePlayerTouchBoxes.AddButtonAsRectangle(GamePadButton.START, ButtonArea), () =>
            {
                Color[] pixels = driver.Get(() =>
                {
                    GraphicsDevice device = GameGraphicDevice.GraphicsDevice;
                    RenderTarget2D screen = new RenderTarget2D(device, SharedValues.WindowWidth, SharedValues.WindowHeight);
                    device.SetRenderTarget(screen);
                    // Update runs while the render target is bound, so what it draws goes into
                    // `screen`; the target is unbound before its pixels are read.
                    options.Update();
                    device.SetRenderTarget(null);
                    Color[] data = new Color[screen.Width * screen.Height];
                    screen.GetData(data);
                    return data;
                });
                driver.Do(() =>
                {
                    AGameOption speed = options.GameOptions["Speed"];
                    Rectangle on = speed.OptionSelections["SpeedOn"].Background.Position;
                    Rectangle off = speed.OptionSelections["SpeedOff"].Background.Position;
                    Assert.Equal(new Point(speed.Position.X + 10, speed.Position.Y + 30), on.Location);
                    Assert.Equal(on.Bottom + speed.GapBetweenSelections, off.Y);
                    // Pixels are stored row by row, so (x, y) is at y × WindowWidth + x; this
                    // reads the bottom-right pixel of the SpeedOff background.
                    Assert.Equal(Color.Gray, pixels[(off.Bottom - 1) * SharedValues.WindowWidth + off.Right - 1]);
                    // This scans a 100 by 30 block at the option's corner, where index `at` maps
                    // to row at / 100 and column at % 100, for 3000 pixels in all.
                    Assert.Contains(Color.Black, Enumerable.Range(0, 30 * 100).Select(at => pixels[(speed.Position.Y + at / 100) * SharedValues.WindowWidth + speed.Position.X + at % 100]));
                });
                // Tapping START only after the pixel checks lets Leave confirm that the options
                // screen then hands over to `next`.
                TapButton();
            }));
        }
    }
}
