/*
 * Base for game items: both constructors add the new instance to SharedValues.Items, so every
 * subclass registers itself while being built.
 */
using GameObjects.GameManager;

namespace GameObjects.GameItems
{
    public abstract class GameItem
    {
        public string Name { get; set; }

        public GameItem(string name)
        {
            Name = name;
            SharedValues.Items.Add(this);
        }

        /// <summary>
        /// With no name given, one is made from a random number between 0 and 1000000000 with a
        /// trailing asterisk.
        /// </summary>
        public GameItem()
        {
            Name = "Game_ITEM_" + SharedValues.RandomNumber(0, 1000000000) + "*";
            SharedValues.Items.Add(this);
        }
    }
}
