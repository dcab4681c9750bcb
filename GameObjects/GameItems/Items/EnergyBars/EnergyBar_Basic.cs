/*
 * Builds a bar from the "EnergyBack" and "EnergyFront" textures, with the front centred inside the
 * back by half the size difference on each axis. For example, a back 220 wide and a front 200 wide
 * gives a gap of 10.
 */
using GameObjects.GameGraphics;
using Microsoft.Xna.Framework;

namespace GameObjects.GameItems.Items.EnergyBars
{
    public class EnergyBar_Basic : EnergyBar
    {

        public EnergyBar_Basic(int x, int y)
        {
            BackSprite = new GameSprite("Back*", TextureStore.GetTexture("EnergyBack"), x, y);
            FrontSpriteHandler = new SpriteAtlasHandler(TextureStore.GetTexture("EnergyFront"), 1, 1);
            FrontSpriteHandler.UseOverrideValues = true;

            int widthGap = (BackSprite.Texture.Width - FrontSpriteHandler.Texture.Width) / 2;
            int heightGap = (BackSprite.Texture.Height - FrontSpriteHandler.Texture.Height) / 2;
            // At this point FrontSprite is still null, so energyWidth is the full texture width.
            // Assigning it also sets FullBarWidth.
            FrontSprite = new GameSprite("Front*", FrontSpriteHandler.Texture, new Rectangle(0, 0, energyWidth, FrontSpriteHandler.Texture.Height),
                                            x + widthGap,
                                            y + heightGap
                );
        }
    }
}
