/*
 * Extends the bar with an upper-cased name label drawn above it. The bar is pushed down by one
 * font line plus two buffers. With a line spacing of 20 and a buffer of 2, the back sprite sits at
 * y + 24, and the front is centred inside it as in the basic bar.
 */
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace GameObjects.GameItems.Items.EnergyBars
{
    public class EnergyBar_WithName : EnergyBar
    {
        private Texture2D backTexture = TextureStore.GetTexture("EnergyBack");
        private GameText nameText = new GameText();
        private int buffer = 2;

        public EnergyBar_WithName(int x, int y, string energyName, Color nameColor)
        {
            // A random number is added to the name so that bars built at the same time are
            // unlikely to share a graphic name.
            nameText.GraphicName = "EnergyNameText" + SharedValues.RandomNumber(0, 100000) + "*";
            nameText.TextColour = nameColor;
            nameText.Value = energyName.ToUpper();
            nameText.TextFont = SharedValues.Font;
            // With CenterOrigin set, this point is the label's centre: halfway across the back
            // texture, and half a line below y + buffer.
            nameText.TextPosition = new Vector2(x + backTexture.Width / 2, y + buffer + nameText.TextFont.LineSpacing / 2);
            nameText.CenterOrigin = true;


            BackSprite = new GameSprite("Back*",
                                        backTexture,
                                        x,
                                        y + nameText.TextFont.LineSpacing + buffer * 2);

            FrontSpriteHandler = new SpriteAtlasHandler(TextureStore.GetTexture("EnergyFront"), 1, 1);
            FrontSpriteHandler.UseOverrideValues = true;

            int widthGap = (BackSprite.Texture.Width - FrontSpriteHandler.Texture.Width) / 2;
            int heightGap = (BackSprite.Texture.Height - FrontSpriteHandler.Texture.Height) / 2;
            FrontSprite = new GameSprite("Front*", FrontSpriteHandler.Texture, new Rectangle(0, 0, energyWidth, FrontSpriteHandler.Texture.Height),
                                            x + widthGap,
                                            y + heightGap + nameText.TextFont.LineSpacing + buffer * 2
                );
        }

        /// <summary>
        /// Only this parameterless overload registers the label, with SpriteBatchActions rather
        /// than the backup list the bar sprites use. Calling Draw(bool) directly draws the bar
        /// without its name.
        /// </summary>
        public override void Draw()
        {
            nameText.FixedPosition = true;
            SpriteBatchActions.RemoveScreenGraphics(nameText);
            SpriteBatchActions.AddScreenGraphics(nameText);
            base.Draw();
        }

    }
}
