/*
 * Draws one animated sprite sheet stretched over a given screen rectangle, stepping a frame index
 * through the atlas on each AnimateMe call. AddMe registers the sprite with SpriteBatchActions.
 * RemoveMe takes it off and sets MySprite to null, so AnimateMe and ReDrawMe cannot follow
 * RemoveMe.
 */
using Microsoft.Xna.Framework;

using GameObjects.GameItems;
using GameObjects.GameGraphics;

namespace GameObjects.GameScreens.ScreenTransitions
{
    public class TransitionBoxItem : GameItem, IGameSpriteItem, ISpriteAtlasHandlerItem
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
        public TransitionBoxItem(string spriteName, int rows, int columns, int posX, int posY, int width, int height)
        {
            AtlasHandler = new SpriteAtlasHandler(TextureStore.GetTexture(spriteName), rows, columns);
            // The sprite starts on frame 0, matching mySpriteID's default. The random number and
            // trailing * vary the sprite name between instances.
            MySprite = new GameSprite("TransitionBox" + GameObjects.GameManager.SharedValues.RandomNumber(0, 9999999) + "*", AtlasHandler.Texture, AtlasHandler.destinationRectangle(0), posX, posY);
            // overide the position using the posX and posY
            MySprite.Position = new Rectangle(posX, posY, width, height);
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

        /// <summary>
        /// Example with 4 frames: successive calls show frames 1, 2 and 3, then frame 0 again when
        /// repeat is true, or stay on frame 3 when it is false.
        /// </summary>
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
