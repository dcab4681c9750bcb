/*
 * Takes a life from a player when a moving item's sprite lies inside a zone. The zone is either a
 * fixed rectangle or the current position of a given sprite. The constructors differ only in which
 * zone and player they store; those without a player take SharedValues.Players[0]. Check matches
 * on every pass for IMove2DDirectionItem items, and Action does the hit test, lowers Lifes, calls
 * the overridable hooks and queues the lives text for drawing.
 */
using System;
using GameObjects.GameGraphics;
using GameObjects.GameItems;
using GameObjects.GamePlayers;
namespace GameObjects.GameRules
{
    public class Rule_LoseLifeWhenHit : GameRule
    {
        private GameItem gameItem;
        private GamePlayer player;
        /// <summary>
        /// Fixed zone. When a sprite was given, this is overwritten with that sprite's position on
        /// every Action.
        /// </summary>
        private Microsoft.Xna.Framework.Rectangle box;
        private GameSprite gameSprite;
        public Rule_LoseLifeWhenHit(GameItem item, ref GameSprite sprite)
            : base("Rule_LoseLifeWhenHit " + item.Name, item.Name + " : Rule_AddScoreWhenHit")
        {
            gameItem = item;
            gameSprite = sprite;
            player = GameManager.SharedValues.Players[0];
        }

        public Rule_LoseLifeWhenHit(GameItem item, Microsoft.Xna.Framework.Rectangle rectangle)
            : base("Rule_LoseLifeWhenHit " + item.Name, item.Name + " : Rule_AddScoreWhenHit")
        {
            gameItem = item;
            box = rectangle;
            player = GameManager.SharedValues.Players[0];
        }

        public Rule_LoseLifeWhenHit(GameItem item, Microsoft.Xna.Framework.Rectangle border, ref GamePlayer p)
            : base("Rule_LoseLifeWhenHit " + item.Name, item.Name + " : Rule_AddScoreWhenHit")
        {
            gameItem = item;
            box = border;
            player = p;
        }

        public Rule_LoseLifeWhenHit(GameItem item, ref GameSprite sprite, ref GamePlayer p)
            : base("Rule_LoseLifeWhenHit " + item.Name, item.Name + " : Rule_AddScoreWhenHit")
        {
            gameItem = item;
            gameSprite = sprite;
            player = p;
        }


        public Rule_LoseLifeWhenHit(GameItem item, GameSprite sprite, ref GamePlayer p)
            : base("Rule_LoseLifeWhenHit " + item.Name, item.Name + " : Rule_AddScoreWhenHit")
        {
            gameItem = item;
            gameSprite = sprite;
            player = p;
        }

        public Rule_LoseLifeWhenHit(GameItem item, Microsoft.Xna.Framework.Rectangle border, GamePlayer p)
            : base("Rule_LoseLifeWhenHit " + item.Name, item.Name + " : Rule_AddScoreWhenHit")
        {
            gameItem = item;
            box = border;
            player = p;
        }


        public Rule_LoseLifeWhenHit(GameItem item, ref GameSprite sprite, GamePlayer p)
            : base("Rule_LoseLifeWhenHit " + item.Name, item.Name + " : Rule_AddScoreWhenHit")
        {
            gameItem = item;
            gameSprite = sprite;
            player = p;
        }


        public Rule_LoseLifeWhenHit(GameItem item, GameSprite sprite, GamePlayer p)
            : base("Rule_LoseLifeWhenHit " + item.Name, item.Name + " : Rule_AddScoreWhenHit")
        {
            gameItem = item;
            gameSprite = sprite;
            player = p;
        }

        public override void Check()
        {
            CriteriaMatched = false;
            // Only the item's type is tested here; the real hit test is left to Action, which
            // therefore runs on every pass.
            if (gameItem is IMove2DDirectionItem)
            {
                CriteriaMatched = true;
            }
        }

        /// <summary>
        /// Empty hooks for subclasses. HandleLostLife runs after the decrement, so Lifes already
        /// holds the new count.
        /// </summary>
        public virtual void HandleLostLife()
        {
        }
        public virtual void HandleAllLifesLost()
        {
        }
       
        public override void Action()
        {
            if (CriteriaMatched == true)
            {

                if (gameItem is IMove2DDirectionItem)
                {
                    if (gameItem is IGameSpriteItem)
                    {
                        IGameSpriteItem gameSpriteItem = (IGameSpriteItem)gameItem;
                        GameSprite gameItemSprite = gameSpriteItem.MySprite;
                        if (gameSprite != null)
                        {
                            // Reading the position on each pass lets the zone follow a sprite that
                            // moves.
                            box = gameSprite.Position;
                        }

                        // Every pass in which CheckInBox reports the item's position inside the
                        // zone counts as a hit.
                        if (Rule_BounceDirectionItem.CheckInBox(box, gameItemSprite.Position))
                        {
                            // This guard keeps Lifes from going below zero.
                            if (player.Lifes>0)
                            {
                                player.Lifes--;
                                HandleLostLife();
                            }
                            // For example, at 1 life a hit leaves 0 and calls both hooks. At 0
                            // lives, each further hit calls HandleAllLifesLost again without a
                            // decrement.
                            if (player.Lifes == 0)
                            {
                                HandleAllLifesLost();
                            }
                            // Queues the player's lives text with SpriteBatchActions after each
                            // hit.
                            SpriteBatchActions.AddScreenGraphics(player.LifesText, false);

                        }


                    }
                }
                CriteriaMatched = false;
            }
        }
    }
}
