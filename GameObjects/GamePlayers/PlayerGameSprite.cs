/*
 * Groups a player's sprites. The list is created on first read, so it is never null through the
 * property. CopySprites returns a new list holding GetCopy of each sprite in order. MySprite is
 * the single sprite that GamePlayer keeps in step with the current animation.
 */
using System.Collections.Generic;
using GameObjects.GameGraphics;

namespace GameObjects.GamePlayers
{
    public class PlayerGameSprite
    {


        List<GameSprite> _sprites;
        public List<GameSprite> Sprites
        {
            get
            {
                if (_sprites == null)
                {
                    _sprites = new List<GameSprite>();
                }
                return _sprites;
            }
            set { _sprites = value; }
        }


        public List<GameSprite> CopySprites()
        {
            List<GameSprite> copyOfSprites = new List<GameSprite>();
            foreach (GameSprite sprite in Sprites)
            {
                copyOfSprites.Add(sprite.GetCopy());
            }

            return copyOfSprites;
        }

        public GameSprite MySprite;

    }




}
