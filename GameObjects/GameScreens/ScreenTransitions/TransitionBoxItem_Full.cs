/*
 * Works like the positioned transition box, but the animated sprite sheet is stretched over the
 * whole game window. The size is taken from the window's client bounds once, at construction, so a
 * later resize does not change it. AddMe registers the sprite with SpriteBatchActions, AnimateMe
 * steps through the atlas frames, and RemoveMe unregisters the sprite and sets MySprite to null,
 * after which AnimateMe and ReDrawMe cannot run.
 */
using Microsoft.Xna.Framework;

using GameObjects.GameItems;
using GameObjects.GameGraphics;

namespace GameObjects.GameScreens.ScreenTransitions
{
    // a general way to draw & animate a screen sprite
    // that covers the whole window
    public class TransitionBoxItem_Full : GameItem, IGameSpriteItem, ISpriteAtlasHandlerItem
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
        public TransitionBoxItem_Full(string spriteName, int rows, int columns)
        {
            AtlasHandler = new SpriteAtlasHandler(TextureStore.GetTexture(spriteName), rows, columns);
            // Frame 0 is shown first. The source rectangle comes from the atlas, and the screen
            // rectangle is overridden below to fill the window.
            MySprite = new GameSprite("TransitionBox" + GameObjects.GameManager.SharedValues.RandomNumber(0, 9999999) + "*", AtlasHandler.Texture, AtlasHandler.destinationRectangle(0), 0, 0);
            // overide the position
            MySprite.Position = new Rectangle(0, 0, GameObjects.GameManager.SharedValues.Game.Window.ClientBounds.Width, GameObjects.GameManager.SharedValues.Game.Window.ClientBounds.Height);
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
        /// Example with 3 frames: successive calls show frames 1 and 2, then frame 0 when repeat is
        /// true, or hold on frame 2 when it is false.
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
