/*
 * Base for on-screen items the player can touch. The constructor creates a sprite at the given
 * point, registers it for drawing with SpriteBatchActionsBackup, and registers it as a touch box
 * whose id is the sprite name. Subclasses decide what Touched does.
 */
using GameObjects;
using GameObjects.GameGraphics;
using GameObjects.GamePlayers.GamePad;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic; 

namespace QuizGameFramework.GameObjects 
{ 
    public abstract class TouchItem 
    {
        public GameSprite sprite;
        public Point position;
        public string spriteName = "";

        public TouchItem(string name, Point position, Texture2D texture)
        {
            this.position = position;
            spriteName = name;
            sprite = new GameSprite(spriteName, texture, position.X, position.Y);
            global::GameObjects.GameGraphics.SpriteBatchActionsBackup.AddScreenGraphics(sprite);
            global::GameObjects.GamePlayers.GamePad.GamePlayerTouchBoxes.AddToTouchBoxWithId(sprite, new List<string>() { spriteName });
        }

        public abstract void Touched();

        /// <summary>
        /// Unregisters the sprite's graphic by name and clears the reference; a second call does
        /// nothing because of the null check.
        /// </summary>
        public void Remove()
        {
            if (sprite != null)
            {
                global::GameObjects.GameGraphics.SpriteBatchActionsBackup.RemoveScreenGraphics(sprite.GraphicName);
                sprite = null;
            }
        }
    } 
} 
