/*
 * Checks the framework's drawing pieces: screen graphics drawn by the sprite batch into an
 * offscreen target and read back pixel by pixel, colour lookup by name, sprite atlas rectangles,
 * and an animation stepping through atlas cells. Each test that needs the graphics device goes
 * through driver.Get or driver.Do, so it runs on the thread that created the device.
 */
using System.Collections.Generic;
using System.Linq;
using GameObjects.GameGraphics;
using GameObjects.GameGraphics.Animations;
using GameObjects.GameManager;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace ColourQuiz.Tests
{
    [Collection("Game")]
    public class GraphicsTests
    {
        private readonly GameDriver driver;

        public GraphicsTests(GameDriver driver)
        {
            this.driver = driver;
        }

        [Fact]
        public void TheSpriteBatchDrawsTheScreensSpriteTextLineAndBox()
        {
            Color[] pixels = driver.Get(() =>
            {
                GraphicsDevice device = GameGraphicDevice.GraphicsDevice;
                // Drawing into a 100 by 100 render target lets GetData read the pixels back, with
                // pixel (x, y) at index y * 100 + x.
                RenderTarget2D screen = new RenderTarget2D(device, 100, 100);
                device.SetRenderTarget(screen);
                GameGraphicDevice.ClearColor = Color.Black;
                // Clearing first leaves only the four items added below for the assertions to see.
                SpriteBatchActions.ClearScreenGraphics();

                // The Pixel texture, stretched to 20 by 20 at the origin and tinted Red, is
                // expected to give exactly Red at (10, 10).
                GameSprite sprite = new GameSprite("Sprite*", TextureStore.GetTexture("Pixel"), 0, 0);
                sprite.Position = new Rectangle(0, 0, 20, 20);
                sprite.Colour = Color.Red;
                SpriteBatchActions.AddScreenGraphics(sprite);
                SpriteBatchActions.AddScreenGraphics(new GameText("Text*", "W", 40, 0, SharedValues.Fonts["GameFont"], Color.White, false));
                SpriteBatchActions.AddScreenGraphics(new GameLineSprite { LineStartPosition = new Vector2(0, 50), LineEndPosition = new Vector2(100, 50), Colour = Color.Lime, Thickness = 2 });
                SpriteBatchActions.AddScreenGraphics(new GameBoxSprite { BoxRectangle = new Rectangle(60, 60, 30, 30), Colour = Color.Blue, Thickness = 2 });
                SpriteBatchActions.DrawSpriteBatch();

                // The target is unbound from the device before GetData reads it back.
                device.SetRenderTarget(null);
                Color[] data = new Color[100 * 100];
                screen.GetData(data);
                return data;
            });

            Assert.Equal(Color.Red, pixels[10 * 100 + 10]);
            // Glyph pixels depend on the font, so the text is only required to put some pixel with
            // red above 200 in the 20 by 20 area starting at x = 40.
            Assert.Contains(Enumerable.Range(0, 20).SelectMany(y => Enumerable.Range(40, 20).Select(x => pixels[y * 100 + x])), pixel => pixel.R > 200);
            // The 2-thick line at y = 50 spans the width, so (30, 50) is Lime; the box's top edge
            // at y = 60 gives Blue at (75, 60), while (75, 75) inside it stays the Black clear
            // colour, showing the box is drawn as an outline.
            Assert.Equal(Color.Lime, pixels[50 * 100 + 30]);
            Assert.Equal(Color.Blue, pixels[60 * 100 + 75]);
            Assert.Equal(Color.Black, pixels[75 * 100 + 75]);
        }

        [Fact]
        public void AColoursNameGivesThatColour()
        {
            Assert.Equal(Color.DarkRed, GameColors.GetColor("DarkRed"));
            Assert.Equal(Color.AliceBlue, GameColors.GetColor("AliceBlue"));
        }

        [Fact]
        public void AnAtlasGivesEachSpritesRectangleAndTheNextOneWrapsRound()
        {
            driver.Do(() =>
            {
                // A 90 by 40 texture cut into 4 rows and 9 columns gives 36 cells of 10 by 10; id
                // n sits at column n % 9 and row n / 9, so id 10 is (10, 10) and id 35 is (80,
                // 30).
                SpriteAtlasHandler atlas = new SpriteAtlasHandler(new Texture2D(GameGraphicDevice.GraphicsDevice, 90, 40), 4, 9);

                Assert.Equal(36, atlas.TotalSprites);
                Assert.Equal(new Rectangle(0, 0, 10, 10), atlas.destinationRectangle(0));
                Assert.Equal(new Rectangle(10, 10, 10, 10), atlas.destinationRectangle(10));
                Assert.Equal(new Rectangle(80, 30, 10, 10), atlas.destinationRectangle(35));

                // The first call gives id 1, not 0, so rest[k] is id k + 2: rest[33] is id 35 and
                // rest[34] wraps to id 0.
                Assert.Equal(new Rectangle(10, 0, 10, 10), atlas.getNextDestinationRectangle());
                List<Rectangle> rest = Enumerable.Range(0, 35).Select(next => atlas.getNextDestinationRectangle()).ToList();
                Assert.Equal(new Rectangle(80, 30, 10, 10), rest[33]);
                Assert.Equal(new Rectangle(0, 0, 10, 10), rest[34]);
            });
        }

        [Fact]
        public void AnAnimationShowsEachOfItsSpritesInTurnAndTellsWhenTheLastHasBeenShown()
        {
            driver.Do(() =>
            {
                SpriteAtlasHandler atlas = new SpriteAtlasHandler(new Texture2D(GameGraphicDevice.GraphicsDevice, 90, 40), 4, 9);
                GameSprite sprite = new GameSprite("Animated*", atlas.Texture, atlas.destinationRectangle(0));
                // The ids 3, 12, 7 are shown in that order; StartAnimation shows 3 at once, and
                // each update moves one step on, returning true only on the call after 7, which
                // leaves the sprite on 7.
                AnAnimation animation = new AnAnimation(sprite, atlas, new List<int> { 3, 12, 7 });

                animation.StartAnimation();
                Assert.Equal(atlas.destinationRectangle(3), sprite.SourcePosition);
                Assert.False(animation.UpdateMyDisplayedSprite());
                Assert.Equal(atlas.destinationRectangle(12), sprite.SourcePosition);
                Assert.False(animation.UpdateMyDisplayedSprite());
                Assert.Equal(atlas.destinationRectangle(7), sprite.SourcePosition);
                Assert.True(animation.UpdateMyDisplayedSprite());
                Assert.Equal(atlas.destinationRectangle(7), sprite.SourcePosition);
                Assert.Equal(7, animation.GetMySpriteSheetSpriteId());
            });
        }
    }
}
