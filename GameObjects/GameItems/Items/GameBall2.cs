/*
 * Describes a ball made from one whole texture used as a single-frame atlas, resized to the given
 * width and height. It keeps a speed and direction for each axis, and remembers start speeds so
 * ResetBallSpeed can restore them. The constructor records the start position and leaves the ball
 * static with zero speed until SetMovement is called.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GameObjects.GameGraphics;

namespace GameObjects.GameItems.Items
{
    public class GameBall2 : GameItem, IMove2DDirectionItem, IGameSpriteItem, ISpriteAtlasHandlerItem
    {
        public MovingDirectionModifier startXDirection;
        public MovingDirectionModifier startYDirection;
        public SpriteAtlasHandler AtlasHandler { get; set; }
        public GameSprite MySprite { get; set; }

        public int XSpeed { get; set; }
        public int YSpeed { get; set; }
        public MovingDirectionModifier XDirection { get; set; }
        public MovingDirectionModifier YDirection { get; set; }
        public int startXSpeed { get; set; }
        public int startYSpeed { get; set; }
        public int startX { get; set; }
        public int startY { get; set; }

        public GameBall2(string name, string textureName, int posX, int posY, int width, int height)
        {
            startX = posX;
            startY = posY;
            AtlasHandler = new SpriteAtlasHandler(TextureStore.GetTexture(textureName), 1, 1);

            AtlasHandler.UseOverrideValues = true;
            // The source rectangle is set from the texture's pixels before resizing, so the whole
            // image is stretched to width by height.
            MySprite = new GameSprite(name,
                                            AtlasHandler.Texture,
                                            AtlasHandler.destinationRectangle(0),
                                            posX,
                                            posY
                );
            MySprite.SetSourceRectByPixels();
            MySprite.ModifySpriteSize(width, height, false);
            SetMovement(0, 0, MovingDirectionModifier.STATIC, MovingDirectionModifier.STATIC);//init static
        }

        /// <summary>
        /// Current and start speeds are both overwritten, so a later reset returns to whatever
        /// speeds were last passed here, not to those from construction.
        /// </summary>
        public void SetMovement(int xSpeed, int ySpeed, MovingDirectionModifier xDirection, MovingDirectionModifier yDirection)
        {
            XSpeed = xSpeed;
            YSpeed = ySpeed;
            startXSpeed = xSpeed;
            startYSpeed = ySpeed;
            XDirection = xDirection;
            YDirection = yDirection;
        }

        /// <summary>
        /// Only the speeds are restored; directions and position are left as they are.
        /// </summary>
        public void ResetBallSpeed()
        {
            XSpeed = startXSpeed;
            YSpeed = startYSpeed;
        }

    }
}
