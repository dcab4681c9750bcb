/*
 * Draws one tile of a grid of animated boxes: posId picks the grid cell, and xSize and ySize give
 * each cell's size in pixels, so several instances together can tile the screen. AnimateMe steps
 * through atlas frames, wrapping or holding on the last one, and RemoveMe unregisters the sprite
 * and sets MySprite to null.
 */
using Microsoft.Xna.Framework;

using GameObjects.GameItems;
using GameObjects.GameGraphics;

namespace GameObjects.GameScreens.ScreenTransitions
{
    public class TransitionBoxItem_Mini : GameItem, IGameSpriteItem, ISpriteAtlasHandlerItem
    {
        private int mySpriteID;
        private SpriteAtlasHandler atlasHandler;

        public GameSprite MySprite { get; set; }

        public SpriteAtlasHandler AtlasHandler 
        {
            get { return this.atlasHandler; }
            set { this.atlasHandler = value; }
        }

        // constructor
        public TransitionBoxItem_Mini(string spriteName, int atlasRows, int atlasCols, int maxAccross, int posId, int xSize, int ySize)
        {
            // load the atlas

            atlasHandler = new SpriteAtlasHandler(TextureStore.GetTexture(spriteName), atlasRows, atlasCols);
            // The cell comes from MathHelpers.GetPointFromCellNumber as a column and row, which
            // are multiplied below by the cell size. For example, column 2, row 1 with 64 by 48
            // cells puts the box at (128, 48).
            Vector2 pos = GetScreenLocation(maxAccross, posId);
            // grab first sprite
            MySprite = new GameSprite("TransitionBox_" + posId + "*", AtlasHandler.Texture, AtlasHandler.destinationRectangle(0), 0,0);

            // overide the position
            MySprite.Position = new Rectangle((int)pos.X * xSize, (int)pos.Y * ySize, xSize, ySize);          
        }

        public static Vector2 GetScreenLocation(int maxAccross, int screenLoc)
        {
            Point pnt = MathHelpers.GetPointFromCellNumber(maxAccross, screenLoc);
            return new Vector2(pnt.X, pnt.Y);
        }

        public void AddMe(int screenLoc)
        {
            SpriteBatchActions.AddScreenGraphics(MySprite);
        }

        public void ReDrawMe() 
        {
            SpriteBatchActions.RemoveScreenGraphics(MySprite);
            SpriteBatchActions.AddScreenGraphics(MySprite);
        }

        public void AnimateMe(bool repeat)
        {
            mySpriteID += 1;

            if (mySpriteID >= AtlasHandler.TotalSprites)
            {
                if (repeat)
                {
                    mySpriteID = 0;
                }
                else
                {
                    mySpriteID -= 1;
                }
            }

            MySprite.ModifySourcePosition(AtlasHandler.destinationRectangle(mySpriteID));
        }

        public void RemoveMe()
        {
            SpriteBatchActions.RemoveScreenGraphics(MySprite);
            MySprite = null;
        }
    }
}
