/*
 * Awards one point to a player each time Action runs while a moving sprite item overlaps a target
 * area, then puts the player's score text on screen. The target is either a fixed rectangle or
 * another sprite. A target sprite's current position is read on every Action, so a moving target
 * is followed. Check only tests whether the item can move in 2D. The overlap test itself happens
 * in Action, using the inclusive edge test from Rule_BounceDirectionItem.CheckInBox.
 */
using System;
using GameObjects.GameGraphics;
using GameObjects.GamePlayers;
using GameObjects.GameItems;
using Microsoft.Xna.Framework;

namespace GameObjects.GameRules
{
    public class Rule_AddScoreWhenHit : GameRule
    {
        private GameItem gameItem = null;
        /// <summary>
        /// Fixed target area. It stays the empty default rectangle for the sprite constructors,
        /// where Action replaces it with the sprite's position before testing.
        /// </summary>
        private Rectangle box = new Rectangle();
        private GamePlayer player = null;
        private GameSprite gameSprite = null;

        /// <summary>
        /// All six constructors store the same fields. They differ only in whether the target is a
        /// rectangle or a sprite, and in which arguments are passed by ref.
        /// </summary>
        public Rule_AddScoreWhenHit(GameItem item, Rectangle border, ref GamePlayer p)
            : base("Rule_AddScoreWhenHit " + item.Name, item.Name + " : Rule_AddScoreWhenHit")
        {
            this.gameItem = item;
            this.box = border;
            this.player = p;
        }

        public Rule_AddScoreWhenHit(GameItem item, ref GameSprite sprite, ref GamePlayer p)
            : base("Rule_AddScoreWhenHit " + item.Name, item.Name + " : Rule_AddScoreWhenHit")
        {
            this.gameItem = item;
            this.gameSprite = sprite;
            this.player = p;
        }

        public Rule_AddScoreWhenHit(GameItem item, GameSprite sprite, ref GamePlayer p)
            : base("Rule_AddScoreWhenHit " + item.Name, item.Name + " : Rule_AddScoreWhenHit")
        {
            this.gameItem = item;
            this.gameSprite = sprite;
            this.player = p;
        }

        public Rule_AddScoreWhenHit(GameItem item, Rectangle border, GamePlayer p)
            : base("Rule_AddScoreWhenHit " + item.Name, item.Name + " : Rule_AddScoreWhenHit")
        {
            this.gameItem = item;
            this.box = border;
            this.player = p;
        }

        public Rule_AddScoreWhenHit(GameItem item, ref GameSprite sprite, GamePlayer p)
            : base("Rule_AddScoreWhenHit " + item.Name, item.Name + " : Rule_AddScoreWhenHit")
        {
            this.gameItem = item;
            this.gameSprite = sprite;
            this.player = p;
        }

        public Rule_AddScoreWhenHit(GameItem item, GameSprite sprite, GamePlayer p)
            : base("Rule_AddScoreWhenHit " + item.Name, item.Name + " : Rule_AddScoreWhenHit")
        {
            this.gameItem = item;
            this.gameSprite = sprite;
            this.player = p;
        }

        public override void Check()
        {
            this.CriteriaMatched = false;

            if (this.gameItem is IMove2DDirectionItem)
            {
                this.CriteriaMatched = true;
            }
        }

        public override void Action()
        {
            if (CriteriaMatched == true)
            {
                if (this.gameItem is IMove2DDirectionItem)
                {
                    if (this.gameItem is IGameSpriteItem)
                    {
                        GameSprite sprite = ((IGameSpriteItem)this.gameItem).MySprite;

                        if (gameSprite != null)
                        {
                            box = gameSprite.Position;
                        }

                        // Edges that merely touch count as a hit. Nothing here prevents scoring
                        // again on the next Action, so a point is added on every call while the
                        // two rectangles still overlap.
                        if (Rule_BounceDirectionItem.CheckInBox(box, sprite.Position))
                        {
                            player.Score.AddToScore(1);
                            GameGraphics.SpriteBatchActions.AddScreenGraphics(player.Score.ScoreText , false);
                        }
                    }
                }

                this.CriteriaMatched = false;
            }
        }
    }
}
