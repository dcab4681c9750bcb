using System.Collections.Generic;
using GameObjects.GamePlayers;
using GameObjects.GameGraphics;
using GameObjects.GameGraphics.Animations;
using Microsoft.Xna.Framework;

namespace GameObjects.GameMoves
{
    public abstract class AMove
    {
        public string MoveName = "";

        /// <summary>
        /// Rules to get to this move
        /// </summary>
        public List<MoveRule> MoveEntryRules = new List<MoveRule>();

        /// <summary>
        /// Move stages allow us to move objects around the screen,
        /// animations can be added to the stage
        /// </summary>
        public List<AMoveStage> MoveStages = new List<AMoveStage>();

        /// <summary>
        /// Keys are target positions, values are move names; adding a duplicate position throws.
        /// </summary>
        public Dictionary<TargetPosition, string> ChangeMoveByTargetPosition = new Dictionary<TargetPosition, string>();

        public int DamagePercent;

        /// <summary>
        /// ArenaValues and ArenaSprites are static, so every move reads and changes the same shared
        /// entries.
        /// </summary>
        public static Dictionary<string, float> ArenaValues = new Dictionary<string, float>() { 
            { "RingFloorY", 0f }
        };

        public static Dictionary<string, GameSprite> ArenaSprites = new Dictionary<string,GameSprite>() {
            {"RingRopeLeft", new GameSprite() }
        };

        /// <summary>
        /// NextMoveName is not set by the constructor and stays null until assigned.
        /// </summary>
        public string NextMoveName;

        public AMove(string name)
        {
            this.MoveName = name;
        }

        public override string ToString()
        {
            return this.MoveName;
        }

        
    }
}
