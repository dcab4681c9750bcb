/*
 * Abstract base for level blocks; its empty constructor chains to GameItem(), giving each block a
 * random name and registering it in SharedValues.Items.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using GameObjects.GamePlayers;
using GameObjects.GameManager;


namespace GameObjects.GameItems.LevelItems.types
{
    public abstract class BlockItem : GameItem
    {
        protected BlockItem()
        {
        }
    }
}
