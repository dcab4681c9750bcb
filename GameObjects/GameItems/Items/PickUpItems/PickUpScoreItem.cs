/*
 * Adds a public ScoreIncrease amount to pickups; building one still goes through PickUpItem and
 * GameItem, so it registers itself in SharedValues.Items.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace GameObjects.GameItems.items.PickUpItems
{
    public abstract class PickUpScoreItem : PickUpItem
    {
        public int ScoreIncrease;

        protected PickUpScoreItem()
        {
        }
    }
}
