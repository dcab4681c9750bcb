using GameObjects.GameManager;

namespace GameObjects.GameWorldItems
{
    /// <summary>
    /// This is an item to be added into the world. ALL objects you wish to be added into the world should inherit this class. e.g collectable, falling object, npc etc
    /// </summary>
    public class GameWorldItem
    {
        public GameWorldItem(string name)
        {
            this.Name = name;
            // Every constructor registers the item in SharedValues.GameWorldItems, and nothing
            // here removes it again.
            SharedValues.GameWorldItems.Add(this);
        }

        public GameWorldItem()
        {
            // A random suffix does not ensure unique names, so two items can end up with the same
            // Name.
            Name = "GameWorld_ITEM_" + SharedValues.RandomNumber(0, 1000000000) + "*";
            SharedValues.GameWorldItems.Add(this);
        } 
        
        /// <summary>
        /// name of the item e.g PLAYER LETTER
        /// </summary>
        public string Name { get; set; }
    }
}
