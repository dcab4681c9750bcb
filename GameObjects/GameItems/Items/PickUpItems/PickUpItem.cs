/*
 * Abstract base for collectable items with a sprite. Its parameterless constructor chains to
 * GameItem(), so each pickup gets a random name and is added to SharedValues.Items.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GameObjects.GameGraphics;
using GameObjects.GameManager;

namespace GameObjects.GameItems.items.PickUpItems
{
    public abstract class PickUpItem : GameItem, Interfaces.IStaticSpriteItem
    {
        public GameSprite MySprite { get; set; }

        protected PickUpItem()
        {
        }
    }
}
