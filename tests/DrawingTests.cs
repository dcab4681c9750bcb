/*
 * Checks the drawing framework through a shared GameDriver, running game-side code inside
 * driver.Do. Each test builds sprites, texts or textures and puts them on SpriteBatchActions or
 * SpriteBatchActionsBackup. It then draws a frame into an off-screen target and reads back the
 * pixels, or reads the lists and values directly. The constructor waits for loading to end and
 * switches to a new PlayGameScreen, so every test starts on the play screen. The lists, camera and
 * draw mode are shared static state, so tests clear or reset what they change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using GameObjects.GamePlayers.GamePad;
using GameObjects.GameRules;
using GameObjects.GameScreens;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace ColourQuiz.Tests
{
    /// <summary>
    /// The game framework's drawing: the draw lists, sprites and texts, textures, the camera, draw order,
    /// collisions, debug output and sizes for the screen
    /// </summary>
    [Collection("Game")]
    public class DrawingTests
    {
        private readonly GameDriver driver;

        public DrawingTests(GameDriver driver)
        {
            this.driver = driver;
            // Gives the loading screen a limit of 20 to go away before the play screen is set up.
            driver.StepUntil(() => !(GameScreenManager.CurrentScreen is LoadingScreen), 20);
            driver.Do(() =>
            {
                GameScreenManager.ChangeScreen(new PlayGameScreen());
                GameDriver.PadTouchStatesAsNew();
            });
        }

        /// <summary>
        /// Draws the draw list as a frame does, into a picture of the screen, and gives its pixels
        /// </summary>
        private static Color[] Draw()
        {
            GraphicsDevice device = GameGraphicDevice.GraphicsDevice;
            // The target has the window's size, so At can index it with SharedValues.WindowWidth
            // as the row length.
            RenderTarget2D screen = new RenderTarget2D(device, SharedValues.WindowWidth, SharedValues.WindowHeight);
            device.SetRenderTarget(screen);
            // Cleared to black, so any pixel that nothing is drawn on reads as Color.Black in the
            // assertions.
            GameGraphicDevice.ClearColor = Color.Black;
            SpriteBatchActions.DrawSpriteBatch();
            // The target is unbound before its pixels are read back with GetData.
            device.SetRenderTarget(null);
            Color[] pixels = new Color[screen.Width * screen.Height];
            screen.GetData(pixels);
            return pixels;
        }

        private static Color At(Color[] pixels, int x, int y)
        {
            // Pixels are stored row by row: with a window 800 wide, pixel (10, 10) is at 10 * 800
            // + 10 = 8010.
            return pixels[y * SharedValues.WindowWidth + x];
        }

        private static GameSprite Box(string name, Rectangle position, Color colour)
        {
            // Stretches the Pixel texture over the whole rectangle and tints it, giving a box of
            // one colour; Position is set after construction, so it decides where the box is
            // drawn.
            return new GameSprite(name, TextureStore.GetTexture("Pixel"), position.X, position.Y) { Position = position, Colour = colour };
        }

        /// <summary>
        /// A texture of the given width and height whose pixels are opaque where the test says
        /// </summary>
        private static Texture2D Texture(int width, int height, Func<int, int, bool> opaque)
        {
            Texture2D texture = new Texture2D(GameGraphicDevice.GraphicsDevice, width, height);
            // Index i is column i % width and row i / width, so in a 2x1 texture i = 1 is pixel
            // (1, 0).
            texture.SetData(Enumerable.Range(0, width * height).Select(i => opaque(i % width, i / width) ? Color.White : Color.Transparent).ToArray());
            return texture;
        }

        [Fact]
        public void TheDrawListDrawsItsGraphicsInOrderAndTheCameraMovesAllButTheFixedOnes()
        {
            driver.Do(() =>
            {
                GameSprite front = Box("Front*", new Rectangle(0, 0, 20, 20), Color.Red);
                SpriteBatchActions.AddScreenGraphics(front);
                // Added after front but as background, so it lies beneath it: red covers (10,10),
                // and blue shows at (30,30) past the red box's 20-pixel edge.
                SpriteBatchActions.AddScreenGraphicsAsBackground(Box("Back*", new Rectangle(0, 0, 40, 40), Color.Blue));
                GameSprite pinned = Box("Pinned*", new Rectangle(100, 100, 10, 10), Color.Yellow);
                pinned.FixedPosition = true;
                SpriteBatchActions.AddScreenGraphics(pinned);
                Color[] pixels = Draw();
                Assert.Equal(Color.Red, At(pixels, 10, 10));
                Assert.Equal(Color.Blue, At(pixels, 30, 30));

                // The graphic is found by its name and recoloured in place.
                SpriteBatchActions.ModifyScreenGraphicColour("Front*", Color.Lime);
                Assert.Equal(Color.Lime, At(Draw(), 10, 10));
                SpriteBatchActions.RemoveScreenGraphics(front);
                // With front gone, the background shows where it was.
                Assert.Equal(Color.Blue, At(Draw(), 10, 10));

                // With the camera at 50 the blue box, 0 to 40, is drawn from 50 to 90, so (30,30)
                // is empty and (80,30) is blue; the fixed yellow box stays at 100 to 110.
                SpriteBatchActions.Set2DCamera(50, 0);
                pixels = Draw();
                // Reset at once after the draw, so the shared camera is back at 0 even if an
                // assertion below fails.
                SpriteBatchActions.Set2DCamera(0, 0);
                Assert.Equal(Color.Black, At(pixels, 30, 30));
                Assert.Equal(Color.Blue, At(pixels, 80, 30));
                Assert.Equal(Color.Yellow, At(pixels, 105, 105));

                SpriteBatchActions.ClearScreenGraphics();
                Assert.Equal(Color.Black, At(Draw(), 30, 30));
            });
        }

        [Fact]
        public void BlockyDrawingKeepsTheTexturesPixelsAndBlurredDrawingBlendsThem()
        {
            driver.Do(() =>
            {
                SpriteBatchActions.ClearScreenGraphics();
                // The texture is white in its left pixel and clear in its right, stretched to 40
                // wide, so x = 19 is the last column of the white half. Blocky drawing keeps it
                // pure white there, while blurred drawing mixes in the clear neighbour, so its red
                // lies strictly between 0 and 255.
                GameSprite halves = new GameSprite("Halves*", Texture(2, 1, (x, y) => x == 0)) { Position = new Rectangle(0, 0, 40, 10) };
                SpriteBatchActions.AddScreenGraphics(halves);
                // The draw mode is shared state read by the draw that follows; BLOCKY is set last
                // and stays set afterwards.
                SharedValues.spriteBatchDrawMode = SpriteBatchDrawMode.BLUR;
                Color blurred = At(Draw(), 19, 5);
                SharedValues.spriteBatchDrawMode = SpriteBatchDrawMode.BLOCKY;
                Assert.Equal(Color.White, At(Draw(), 19, 5));
                Assert.InRange(blurred.R, 1, 254);
            });
        }

        [Fact]
        public void TheWorldListPutsWhatTheCameraSeesOnTheScreen()
        {
            driver.Do(() =>
            {
                SpriteBatchActionsBackup.ClearScreenGraphics();
                GameSprite near = Box("Near*", new Rectangle(10, 10, 10, 10), Color.Red);
                GameSprite far = Box("Far*", new Rectangle(1000, 10, 10, 10), Color.Red);
                SpriteBatchActionsBackup.AddScreenGraphics(near);
                SpriteBatchActionsBackup.AddScreenGraphics(far);
                SpriteBatchActionsBackup.Set2DCamera(0, 0);
                Assert.Equal(new Rectangle(0, 0, SharedValues.WindowWidth, SharedValues.WindowHeight), SpriteBatchActionsBackup.GetCameraViewArea());
                // A camera at -990 views from x = 990, the offset negated, over the window's size:
                // far at x 1000 falls inside it, and near at x 10 does not.
                SpriteBatchActionsBackup.Set2DCamera(-990, 0);
                Assert.Equal(new Rectangle(990, 0, SharedValues.WindowWidth, SharedValues.WindowHeight), SpriteBatchActionsBackup.GetCameraViewArea());

                GameRule copy = new Rule_CopyOnScreenSpriteBatch();
                // Each copy is a Check and then an Action, and its result replaces the screen
                // list: after the second copy only far is left.
                copy.Check();
                copy.Action();
                // near is still the one copied although the backup's camera is at -990; far is
                // chosen only once the camera of SpriteBatchActions moves to -990.
                Assert.Equal(new[] { near }, SpriteBatchActions.ScreenGraphics);
                SpriteBatchActions.Set2DCamera(-990, 0);
                copy.Check();
                copy.Action();
                // Both cameras are put back to 0 for the tests that follow.
                SpriteBatchActions.Set2DCamera(0, 0);
                SpriteBatchActionsBackup.Set2DCamera(0, 0);
                Assert.Equal(new[] { far }, SpriteBatchActions.ScreenGraphics);
            });
        }

        [Fact]
        public void SpritesAreOrderedByTheirBottomOnBothLists()
        {
            driver.Do(() =>
            {
                // The same four graphics go on both lists, out of order.
                foreach (List<ScreenGraphic> list in new[] { SpriteBatchActions.ScreenGraphics, SpriteBatchActionsBackup.ScreenGraphics })
                {
                    list.Clear();
                    list.Add(Box("Low*", new Rectangle(0, 50, 10, 10), Color.Red));
                    list.Add(new GameText("Text*", "A", 0, 0, SharedValues.Fonts["GameFont"], Color.White, false));
                    list.Add(Box("High*", new Rectangle(0, 10, 10, 10), Color.Red));
                    list.Add(Box("Middle*", new Rectangle(0, 30, 10, 10), Color.Red));
                }
                // Smaller bottoms come first: High ends at 20, Middle at 40 and Low at 60, and the
                // assertions put the text between High and Middle.
                SpriteBatchActions.OrderGameSpritesByZ();
                SpriteBatchActionsBackup.OrderGameSpritesByZ();
                Assert.Equal(new[] { "High*", "Text*", "Middle*", "Low*" }, SpriteBatchActions.ScreenGraphics.Select(graphic => graphic.GraphicName));
                Assert.Equal(new[] { "High*", "Text*", "Middle*", "Low*" }, SpriteBatchActionsBackup.ScreenGraphics.Select(graphic => graphic.GraphicName));
            });
        }

        [Fact]
        public void SpritesCollideOnlyWhereBothHaveOpaquePixels()
        {
            driver.Do(() =>
            {
                // topHalf is opaque only in rows 0 to 4.
                Texture2D topHalf = Texture(10, 10, (x, y) => y < 5);
                Texture2D full = Texture(10, 10, (x, y) => true);
                GameSprite above = new GameSprite("Above*", topHalf, 0, 0);
                GameSprite below = new GameSprite("Below*", full, 0, 7);
                GameSprite touching = new GameSprite("Touching*", full, 3, 3);

                // above spans y 0 to 9 but is opaque only to y 4, and below starts at y 7, so they
                // overlap only on rows 7 to 9 where above is clear; neither order collides.
                Assert.False(SpriteBatchActions.CheckCollisionSprites(above, null, below, null));
                Assert.False(SpriteBatchActions.CheckCollisionSprites(below, null, above, null));
                // touching at (3,3) overlaps rows 3 and 4 of above, where both are opaque.
                Assert.True(SpriteBatchActions.CheckCollisionSprites(above, null, touching, null));
                Assert.False(SpriteBatchActions.CheckCollisionSprites(above, 3, below, null));
                Assert.False(SpriteBatchActions.CheckCollisionSprites(above, 3, below, 3));

                Assert.False(SpriteBatchActionsBackup.CheckCollisionSprites(above, null, below, null));
                Assert.True(SpriteBatchActionsBackup.CheckCollisionSprites(above, null, touching, null));
                // player spans y 20 to 29, platform 28 to 37 and ceiling 12 to 21.
                GameSprite player = new GameSprite("Player*", full, 0, 20);
                GameSprite platform = new GameSprite("Platform*", full, 0, 28);
                GameSprite ceiling = new GameSprite("Ceiling*", full, 0, 12);
                Assert.True(SpriteBatchActions.CheckCollisionSprites(player, 3, platform, null));
                Assert.True(SpriteBatchActionsBackup.CheckCollisionSprites(player, 3, platform, null));
                // With 3 given, player hits the platform below it, but not the ceiling it overlaps
                // on rows 20 and 21; with 100 it hits the ceiling as well.
                Assert.False(SpriteBatchActionsBackup.CheckCollisionSprites(player, 3, ceiling, null));
                Assert.True(SpriteBatchActionsBackup.CheckCollisionSprites(player, 100, ceiling, null));
                Assert.True(SpriteBatchActionsBackup.CheckCollisionSprites(above, null, touching, null));
                // After these checks, the screen list holds exactly one graphic named TRY COL*.
                Assert.Single(SpriteBatchActions.ScreenGraphics, graphic => graphic.GraphicName == "TRY COL*");

                // a sprite drawn at half its source's size: its opaque part is found, and what it was drawn into let go
                GameSprite half = new GameSprite("Half*", Texture(4, 4, (x, y) => x >= 2), new Rectangle(0, 0, 4, 4), 0, 0);
                half.ModifySpriteSize(2, 2, false);
                // Counted after resizing, so only render targets made by GetSourceRectByPixels can
                // change the count, and the count must not grow.
                int targets = LiveRenderTargets();
                // Only columns 2 and 3 of the 4x4 texture are opaque, so the rectangle is x 2,
                // width 2, full height, in source pixels, although the sprite is drawn at 2x2.
                Assert.Equal(new Rectangle(2, 0, 2, 4), half.GetSourceRectByPixels());
                Assert.True(LiveRenderTargets() <= targets);
            });
        }

        /// <summary>
        /// The render targets that the graphics device holds and that are not yet disposed
        /// </summary>
        private static int LiveRenderTargets()
        {
            System.Collections.IList resources = (System.Collections.IList)typeof(GraphicsDevice)
                .GetField("_resources", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(GameGraphicDevice.GraphicsDevice);
            // The device's private _resources list holds weak references, so a target already
            // collected counts as gone, as does one disposed.
            return resources.Cast<WeakReference>().Count(resource => resource.Target is RenderTarget2D target && !target.IsDisposed);
        }

        [Fact]
        public void ARotatedSpriteOfAnAtlasTurnsAboutItsChosenOriginAndIsDrawn()
        {
            driver.Do(() =>
            {
                SpriteBatchActions.ClearScreenGraphics();
                // An 8x4 texture whose source is its right 4x4 half, drawn from 100,100 and tinted
                // red.
                GameSprite key = new GameSprite("Key*", Texture(8, 4, (x, y) => true), new Rectangle(4, 0, 4, 4), 100, 100) { Colour = Color.Red };
                key.ModifySpriteSize(40, 40);
                // The origin is in source pixels: the centre of a 4x4 source is (2,2), not the
                // centre of the 40x40 drawn size, and BOTTOM_RIGHT gives (4,4).
                Assert.Equal(new Vector2(2, 2), key.RotationOrigin);
                key.RotationOriginSetting = RotationOriginOption.BOTTOM_RIGHT;
                Assert.Equal(new Vector2(4, 4), key.RotationOrigin);
                key.RotationOriginSetting = RotationOriginOption.CENTER;
                // Half a turn about the centre, and the assertions check where the turned box
                // lands: red at (140,120), and nothing at (95,120).
                key.Rotation = MathHelper.Pi;
                SpriteBatchActions.AddScreenGraphics(key);
                Color[] pixels = Draw();
                Assert.Equal(Color.Red, At(pixels, 140, 120));
                Assert.Equal(Color.Black, At(pixels, 95, 120));
            });
        }

        [Fact]
        public void ATextKeepsToItsLengthAndLinesAndALongCentredTextIsCentredOnItsFirstLine()
        {
            driver.Do(() =>
            {
                SpriteFont font = SharedValues.Fonts["GameFont"];
                GameText text = new GameText("Text*", "", 0, 0, font, Color.White, false) { MaxLength = 5 };
                text.Value = "ABCDEFG";
                Assert.Equal("ABCDE", text.Value);

                text = new GameText("Text*", "", 0, 0, font, Color.White, false) { MaxLines = 2 };
                text.Value = "ONE\nTWO\nTHREE\nFOUR";
                Assert.Equal("ONE\nTWO", text.Value);

                // Eight letters with MaxLineLength 4 become two lines, and CenterOrigin centres on
                // the first line, so Origin.X is half the width of ABCD, not of the whole text.
                text = new GameText("Text*", "", 0, 0, font, Color.White, false) { MaxLineLength = 4, CenterOrigin = true };
                text.Value = "ABCDEFGH";
                Assert.Equal("ABCD\nEFGH", text.Value);
                Assert.Equal(font.MeasureString("ABCD").X / 2, text.Origin.X);

                // LineBreakChar is the break inserted in place of a newline.
                text = new GameText("Text*", "", 0, 0, font, Color.White, false) { LineBreakChar = "<br>", MaxLineLength = 4 };
                text.Value = "ABCDEFGH";
                Assert.Equal("ABCD<br>EFGH", text.Value);

                // of two fonts, the one that has every letter of the text
                SpriteFont.Glyph one = font.GetGlyphs()['1'];
                // A font built from GameFont's own glyph for '1' and holding only that glyph.
                SpriteFont digit = new SpriteFont(font.Texture, new List<Rectangle> { one.BoundsInTexture }, new List<Rectangle> { one.Cropping },
                    new List<char> { '1' }, font.LineSpacing, font.Spacing, new List<Vector3> { new Vector3(one.LeftSideBearing, one.Width, one.RightSideBearing) }, null);
                // Only GameFont has both A and 1, so of the two fonts given it is the one kept.
                text = new GameText("Text*", "A\n1", 0, 0, new List<SpriteFont> { font, digit }, Color.White, false);
                Assert.Same(font, text.TextFont);
            });
        }

        [Fact]
        public void TexturesAreKeptOnceRecolouredAsCopiesAndGrowByARowOrColumnOnTheSideAsked()
        {
            driver.Do(() =>
            {
                Texture2D pixel = TextureStore.GetTexture("Pixel");
                // The same name gives back the same texture object.
                Assert.Same(pixel, TextureStore.GetTexture("Pixel"));

                // Recolouring maps white to red in a copy stored under RedPixel, and leaves Pixel
                // white.
                Texture2D red = TextureStore.GetTexture("Pixel", "RedPixel", new Dictionary<Color, Color> { { Color.White, Color.Red } });
                Color[] colour = new Color[1];
                red.GetData(colour);
                Assert.Equal(Color.Red, colour[0]);
                pixel.GetData(colour);
                Assert.Equal(Color.White, colour[0]);
                Assert.Same(red, TextureStore.GetTexture("RedPixel"));

                // A fully opaque 2x1 texture, put straight into the store under the name Wide.
                TextureStore.Textures["Wide"] = Texture(2, 1, (x, y) => true);
                Func<Texture2D, string> layout = texture =>
                {
                    Color[] pixels = new Color[texture.Width * texture.Height];
                    texture.GetData(pixels);
                    // Writes the width x height, then one character per pixel row by row: # for
                    // opaque and . for clear.
                    return texture.Width + "x" + texture.Height + ":" + string.Concat(pixels.Select(p => p.A == 0 ? "." : "#"));
                };
                // Each call grows Wide by one clear column or row and returns the result, so the
                // growth adds up: 3x1 with a clear column on the left, then 4x1 with one on the
                // right, then a clear row after .##. and finally one before it.
                Assert.Equal("3x1:.##", layout(TextureStore.AddPixelRowLeft("Wide")));
                Assert.Equal("4x1:.##.", layout(TextureStore.AddPixelRowRight("Wide")));
                Assert.Equal("4x2:.##.....", layout(TextureStore.AddPixelRowBelow("Wide")).Substring(0, 12));
                Assert.Equal("4x3:.....##.....", layout(TextureStore.AddPixelRowAbove("Wide")).Substring(0, 16));
            });
        }

        [Fact]
        public void DebugOutputShowsItsLinesAndTheGridIsSwitchedOnAndOffBySpace()
        {
            driver.Do(() =>
            {
                SharedValues.DebugOutPutText.AddDebugOutput("Speed*", "Speed 1", true);
                SharedValues.DebugOutPutText.AddDebugOutput("Lives*", "Lives 3", true);
                SharedValues.DebugOutPutText.ModifyDebugOutput("Speed*", "Speed 2");
                List<GameText> shown = SpriteBatchActions.ScreenGraphics.OfType<GameText>().ToList();
                GameText speed = shown.Single(text => text.GraphicName == "Speed*");
                Assert.Equal("Speed 2", speed.Value);
                // Each debug line stands TextSpacing below the one added before it.
                Assert.Equal(speed.TextPosition.Y + SharedValues.DebugOutPutText.TextSpacing, shown.Single(text => text.GraphicName == "Lives*").TextPosition.Y);
                SharedValues.DebugOutPutText.RemoveAllDebugOutput();
                Assert.DoesNotContain(SpriteBatchActions.ScreenGraphics, graphic => graphic.GraphicName == "Speed*");

                // a tap, not a touch held over frames, switches the grid
                SharedValues.Players[0].GamePad.TouchLocationStatesAllowed = new List<Microsoft.Xna.Framework.Input.Touch.TouchLocationState> { Microsoft.Xna.Framework.Input.Touch.TouchLocationState.Pressed };
                // The tap at (20,20) below falls inside this 50x50 box with the id SPACE.
                GamePlayerTouchBoxes.AddIDAsRectangle("SPACE", new Rectangle(0, 0, 50, 50));
                GameRuleManager.AddBeforeUpdateRule(new Rule_GameDebugLines());
            });
            // The grid lines are the screen graphics whose names start with DebugLine_.
            Func<int> gridLines = () => SpriteBatchActions.ScreenGraphics.Count(graphic => graphic.GraphicName.StartsWith("DebugLine_"));
            GameDriver.Tap(new Point(20, 20));
            driver.StepUntil(() => gridLines() > 0, 2);
            // One line per LineGap across and one per LineGap down, plus one more each way: an
            // 800x480 window with a gap of 40 gives 20 + 12 + 2 = 34.
            Assert.Equal(SharedValues.WindowWidth / GameDebugLines.LineGap + SharedValues.WindowHeight / GameDebugLines.LineGap + 2, driver.Get(gridLines));
            // A pause between the two taps keeps them apart in time.
            driver.StepFor(0.2);
            GameDriver.Tap(new Point(20, 20));
            driver.StepUntil(() => gridLines() == 0, 2);
        }

        [Fact]
        public void SizesAndFontsAreThoseMadeForTheScreenTheGameRunsOn()
        {
            driver.Do(() =>
            {
                // On this run the values come back unscaled.
                Assert.Equal(new Point(100, 50), SharedValues.GetSizedValue(100, 50));
                // IsSmallestScreen is true only when the window is narrower than
                // AndroidSmallSamsung.
                Assert.Equal(SharedValues.WindowWidth < SharedValues.AndroidSmallSamsung.Width, SharedValues.IsSmallestScreen);

                // With only AndroidSmall available, of the two fonts offered for SizedFont, the
                // one for AndroidSmall, GameFont_Large, is chosen.
                SharedValues.AvailableScreenSizes[ScreenSizeItemName.AndroidSmall] = SharedValues.AndroidSmall;
                SharedValues.AddFontScreenSized(SharedValues.XperiaZ1, "SizedFont", "GameFont");
                SharedValues.AddFontScreenSized(SharedValues.AndroidSmall, "SizedFont", "GameFont_Large");
                SharedValues.DecideFontScreenSized();
                // The available sizes and the added font are removed again, so other tests see the
                // shared values as before.
                SharedValues.AvailableScreenSizes.Clear();
                Assert.Same(SharedValues.ContentManager.Load<SpriteFont>("GameFont_Large"), SharedValues.Fonts["SizedFont"]);
                SharedValues.Fonts.Remove("SizedFont");
            });
        }
    }
}
