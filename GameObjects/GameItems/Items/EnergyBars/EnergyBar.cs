/*
 * Draws a bar whose front sprite shrinks sideways with EnergyPercent over a fixed back sprite.
 * FullBarWidth is taken from the front sprite the first time it is assigned, or again by
 * ModifySize. Every later width is that full width scaled by the percent. FrontSprite must be set
 * before EnergyPercent or Draw is used.
 */
using GameObjects.GameGraphics;
using Microsoft.Xna.Framework;

namespace GameObjects.GameItems.Items.EnergyBars
{
    public abstract class EnergyBar
    {
        public GameSprite BackSprite;
        GameSprite frontSprite;
        public GameSprite FrontSprite
        {
            get
            {
                return frontSprite;
            }
            set
            {
                frontSprite = value;

                // The -1 sentinel means only the first assignment records the full width, so a
                // later swap of sprite keeps the old width.
                if (FullBarWidth == -1)
                {
                    FullBarWidth = frontSprite.Position.Width;
                }
            }
        }

        private int energyPercent = 100;
        protected SpriteAtlasHandler FrontSpriteHandler;
        /// <summary>
        /// Values are clamped to 0..100 before the sprite is redrawn, so 150 becomes 100 and -5
        /// becomes 0.
        /// </summary>
        public int EnergyPercent { get { return energyPercent; } set { energyPercent = value; if (energyPercent > 100) energyPercent = 100; if (energyPercent < 0) energyPercent = 0; UpdateEnergyBarSprite(); } }

        private int FullBarWidth = -1;
        /// <summary>
        /// Before FrontSprite exists this gives the whole texture width, which subclass
        /// constructors use for the first source rectangle. After that, a full width of 200 at 45
        /// percent gives 200 / 100f * 45 = 90.
        /// </summary>
        protected int energyWidth { get { int ret = FrontSpriteHandler.Texture.Width; if (FrontSprite != null) ret = (int)(FullBarWidth / 100f * EnergyPercent); return ret; } }

        /// <summary>
        /// The source crop and the on-screen width shrink by the same percent, so the visible part
        /// is cut off, not squeezed.
        /// </summary>
        private void UpdateEnergyBarSprite()
        {
            FrontSprite.SourcePosition = new Rectangle(0, 0, (int)(FrontSpriteHandler.Texture.Width/100f *EnergyPercent), FrontSpriteHandler.Texture.Height);
            FrontSprite.ModifySpriteSize(energyWidth, FrontSprite.Position.Height, false);
        }
        /// <summary>
        /// Both sprites get the same size, and the full width is read back afterwards so later
        /// percentages scale against the new size.
        /// </summary>
        public void ModifySize(int x, int y)
        {
            BackSprite.ModifySpriteSize(x, y, false);
            FrontSprite.ModifySpriteSize(x, y, false);
            FullBarWidth = FrontSprite.Position.Width;
        }
        public void ModifyPosition(Point position)
        {
            ModifyPosition(position.X, position.Y);
        }

        public void ModifyPosition(int x, int y)
        {
            FrontSprite.ModifyPosition(x, y);
            BackSprite.ModifyPosition(x, y);
        }

        /// <summary>
        /// Each sprite is removed before being added to SpriteBatchActionsBackup, so repeated Draw
        /// calls keep one registration per sprite.
        /// </summary>
        public virtual void Draw(bool fixedPosition)
        {
            this.BackSprite.FixedPosition = fixedPosition;
            this.FrontSprite.FixedPosition = fixedPosition;

            UpdateEnergyBarSprite();

            SpriteBatchActionsBackup.RemoveScreenGraphics(this.BackSprite);
            SpriteBatchActionsBackup.RemoveScreenGraphics(this.FrontSprite);

            SpriteBatchActionsBackup.AddScreenGraphics(this.BackSprite);
            SpriteBatchActionsBackup.AddScreenGraphics(this.FrontSprite);
        }
        public virtual void Draw()
        {
            Draw(true);
        }
    }
}
