/*
 * Each cycle this rule keeps a moving item's sprite from passing into obstacles. Obstacles can be
 * a player's sprite, fixed rectangles, other sprite items or box sprites. Check only confirms that
 * the item can move in two directions. Action then tests the item's sprite against each stored
 * obstacle. On a hit it reverses the X or Y direction, pushes the sprite back to the struck edge,
 * and calls the AdditionalActions hook. Action needs a matching Check first, and it clears
 * CriteriaMatched when it finishes.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using GameObjects.GameItems;
using GameObjects.GameScreens;
using GameObjects.GameSounds;
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using GameObjects.GamePlayers;

namespace GameObjects.GameRules
{
    public class Rule_BounceOutsideDirectionItem : GameRule
    {
        /// <summary>
        /// The item that bounces. Check and Action act only when it implements
        /// IMove2DDirectionItem, and Action also needs IGameSpriteItem to reach its sprite.
        /// </summary>
        public GameItem gameItem;
        /// <summary>
        /// Set only by the player constructors. When it is non-null, Action tests the item's sprite
        /// against this player's sprite.
        /// </summary>
        public GamePlayer gamePlayer;
        /// <summary>
        /// Each constructor fills just one of staticBoxes, movingSpriteItemBoxes or
        /// movingGameBoxSprites, or sets gamePlayer instead. The others stay null and Action skips
        /// them.
        /// </summary>
        public List<Rectangle> staticBoxes;
        /// <summary>
        /// Sprite items are stored rather than their rectangles, so Action reads each one's current
        /// MySprite.Position on every call and follows it as it moves.
        /// </summary>
        public List<IGameSpriteItem> movingSpriteItemBoxes;
        /// <summary>
        /// Likewise each box sprite's BoxRectangle is read afresh on every Action call.
        /// </summary>
        public List<GameBoxSprite> movingGameBoxSprites;

        public Rule_BounceOutsideDirectionItem(GameItem item, Rectangle border) : base("Rule_BounceOutsideDirectionItem - OffBorder: " + item.Name, item.Name + " : Bounce GameItem When within Border using TargetLocation")
        {
            gameItem = item;
            staticBoxes = new List<Rectangle>();
            staticBoxes.Add(border);
        }

        public Rule_BounceOutsideDirectionItem(GameItem item, ref Rectangle border) : base("Rule_BounceOutsideDirectionItem - OffBorder: " + item.Name, item.Name + " : Bounce GameItem When within Border using TargetLocation")
        {
            gameItem = item;
            staticBoxes = new List<Rectangle>();
            staticBoxes.Add(border);
        }

        public Rule_BounceOutsideDirectionItem(GameItem item, ref GameBoxSprite border) : base("Rule_BounceOutsideDirectionItem - OffBorder: " + item.Name, item.Name + " : Bounce GameItem When within Border using TargetLocation")
        {
            gameItem = item;
            movingGameBoxSprites = new List<GameBoxSprite>();
            movingGameBoxSprites.Add(border);
        }

        public Rule_BounceOutsideDirectionItem(GameItem item, ref GamePlayer player) : base("Rule_BounceOutsideDirectionItem : " + item.Name + " : Off PLR : " + player.Name, item.Name + " : Bounce GameItem When within Border using TargetLocation")
        {
            gameItem = item;
			gamePlayer = player;
        }

        public Rule_BounceOutsideDirectionItem(GameItem item, GamePlayer player) : base("Rule_BounceOutsideDirectionItem : " + item.Name + " : Off PLR : " + player.Name, item.Name + " : Bounce GameItem When within Border using TargetLocation")
        {
            gameItem = item;
            gamePlayer = player;
        }

        public Rule_BounceOutsideDirectionItem(GameItem item, List<Rectangle> borders) : base("Rule_BounceOutsideDirectionItem - OffBorder: " + item.Name, item.Name + " : Bounce GameItem When within Border using TargetLocation")
        {
            gameItem = item;

            staticBoxes = new List<Rectangle>();
            staticBoxes.AddRange(borders);
        }

        public Rule_BounceOutsideDirectionItem(GameItem item, ref IGameSpriteItem gameItemBorder) : base("Rule_BounceOutsideDirectionItem - OffBorder: " + item.Name, item.Name + " : Bounce GameItem When within Border using TargetLocation")
        {
            gameItem = item;

            movingSpriteItemBoxes = new List<IGameSpriteItem>();
            movingSpriteItemBoxes.Add(gameItemBorder);
        }

        public Rule_BounceOutsideDirectionItem(GameItem item, IGameSpriteItem gameItemBorder) : base("Rule_BounceOutsideDirectionItem - OffBorder: " + item.Name, item.Name + " : Bounce GameItem When within Border using TargetLocation")
        {
            gameItem = item;

            movingSpriteItemBoxes = new List<IGameSpriteItem>();
            movingSpriteItemBoxes.Add(gameItemBorder);
        }

        /// <summary>
        /// The caller's list is copied entry by entry into a new list, so adding or removing
        /// obstacles in it later does not change this rule.
        /// </summary>
        public Rule_BounceOutsideDirectionItem(GameItem item, ref List<IGameSpriteItem> gameItemBorders) : base("Rule_BounceOutsideDirectionItem - OffBorder: " + item.Name, item.Name + " : Bounce GameItem When within Border using TargetLocation")
        {
            gameItem = item;

            movingSpriteItemBoxes = new List<IGameSpriteItem>();
            foreach (IGameSpriteItem x in gameItemBorders) {
                movingSpriteItemBoxes.Add(x);
            }
        }

        public Rule_BounceOutsideDirectionItem(GameItem item, List<IGameSpriteItem> gameItemBorders) : base("Rule_BounceOutsideDirectionItem - OffBorder: " + item.Name, item.Name + " : Bounce GameItem When within Border using TargetLocation")
        {
            gameItem = item;

            movingSpriteItemBoxes = new List<IGameSpriteItem>();
            foreach (IGameSpriteItem x in gameItemBorders) {
                movingSpriteItemBoxes.Add(x);
            }
        }

        /// <summary>
        /// Matching depends only on the item's type, so a direction item matches on every call;
        /// whether anything bounces is decided in Action.
        /// </summary>
        public override void Check()
        {
            CriteriaMatched = false;

            if (gameItem is IMove2DDirectionItem) {
               CriteriaMatched = true;
            }

        }

        public override void Action()
        {
			// Obstacles are tried in a fixed order: the player, then each static box, each sprite
			// item's position and each box sprite. Each hit bounces separately, so one call can
			// flip both axes.
			if (CriteriaMatched == true) {
                if (gameItem is IMove2DDirectionItem) {
                    IMove2DDirectionItem myMoveDirectionItem = (IMove2DDirectionItem)gameItem;

                    if (gameItem is IGameSpriteItem) {
                        GameSprite mySprite = ((IGameSpriteItem)gameItem).MySprite;

                        if (gamePlayer != null) {
                            CheckCollision(gamePlayer, mySprite, myMoveDirectionItem);

                        }

                        if (staticBoxes != null) {
                            foreach (Rectangle b in staticBoxes) {
                                CheckCollision(b, mySprite, myMoveDirectionItem);
                            }
                        }

                        if (movingSpriteItemBoxes != null) {
                            foreach (IGameSpriteItem b in movingSpriteItemBoxes) {
                                CheckCollision(b.MySprite.Position, mySprite, myMoveDirectionItem);
                            }
                        }

                        if (movingGameBoxSprites != null) {
                            foreach (GameBoxSprite b in movingGameBoxSprites) {
                                CheckCollision(b.BoxRectangle, mySprite, myMoveDirectionItem);
                            }
                        }
                    }
                }
                CriteriaMatched = false;
            }
		}

        /// <summary>
        /// Collision with a player uses the sprite collision test on both sprites, not CheckInBox,
        /// and the bounce treats the player's sprite rectangle as the box. Nothing happens while
        /// the player has no sprite.
        /// </summary>
        private void CheckCollision(GamePlayer player, GameSprite mySprite, IMove2DDirectionItem directionItem)
        {
            if (gamePlayer.PlayerGameSprite != null && gamePlayer.PlayerGameSprite.MySprite != null)
            {
                if (SpriteBatchActions.CheckCollisionSprites(gamePlayer.PlayerGameSprite.MySprite, null, mySprite, null))
                {
                    BounceMySprite(player.PlayerGameSprite.MySprite.Position, mySprite, directionItem);
                    AdditionalActions();
                }

            }
        }

        /// <summary>
        /// Static boxes, sprite item rectangles and box sprite rectangles all come through here;
        /// overlap is decided by Rule_BounceDirectionItem.CheckInBox with the box and the sprite's
        /// current rectangle.
        /// </summary>
        private void CheckCollision(Rectangle box, GameSprite mySprite, IMove2DDirectionItem directionItem)
        {
			if (Rule_BounceDirectionItem.CheckInBox(box, mySprite.Position))
			{
				BounceMySprite(box, mySprite, directionItem);
				AdditionalActions(); 
			}
        }

        /// <summary>
        /// Edges are tested in the order top, bottom, left, right, and the method returns after the
        /// first flip, so at most one axis changes per box per call. An edge counts only when the
        /// sprite moves toward it and its facing side lies within one step (YSpeed or XSpeed) past
        /// that edge.
        /// </summary>
        private void BounceMySprite(Rectangle box, GameSprite mySprite, IMove2DDirectionItem directionItem)
        {
            if (mySprite.Position.Top <= box.Bottom)
            {
                if (directionItem.YDirection == MovingDirectionModifier.DECREASE)
                {
                    // Example: sprite Top 95, box Bottom 100, YSpeed 10, moving up. 95 + 10 = 105
                    // >= 100, so YDirection becomes INCREASE and Y + 5 is passed to
                    // ModifyPosition, the offset that brings the top to 100.
                    if ((mySprite.Position.Top + directionItem.YSpeed) >= box.Bottom)
                    { // Bounce to bottom direction

                        directionItem.YDirection = MovingDirectionModifier.INCREASE;

                        mySprite.ModifyPosition(mySprite.Position.X, mySprite.Position.Y + (box.Bottom - mySprite.Position.Top));

                        return;
                    }
                }
            }


            if (mySprite.Position.Bottom >= box.Top)
            {
                if (directionItem.YDirection == MovingDirectionModifier.INCREASE)
                { // Going Down
                    // Example: sprite Bottom 205, box Top 200, YSpeed 10, moving down. 205 - 10 =
                    // 195 <= 200, so the item turns upward and Y is reduced by 205 - 200 = 5.
                    if ((mySprite.Position.Bottom - directionItem.YSpeed) <= box.Top)
                    { // Bounce to Top direction

                        directionItem.YDirection = MovingDirectionModifier.DECREASE;

                        mySprite.ModifyPosition(mySprite.Position.X, mySprite.Position.Y - (mySprite.Position.Bottom - box.Top));

                        return;
                    }
                }
            }

            // Same tests on the horizontal axis using XSpeed: the left side must be within one
            // step of the box's right edge while moving left.
            if (mySprite.Position.Left <= box.Right)
            {
                if (directionItem.XDirection == MovingDirectionModifier.DECREASE)
                {// Going Left

                    if ((mySprite.Position.Left + directionItem.XSpeed) >= box.Right)
                    { // Bounce to Right direction

                        directionItem.XDirection = MovingDirectionModifier.INCREASE;

                        mySprite.ModifyPosition(mySprite.Position.X + (box.Right - mySprite.Position.Left), mySprite.Position.Y);

                        return;
                    }
                }
            }

            if (mySprite.Position.Right >= box.Left)
            {
                if (directionItem.XDirection == MovingDirectionModifier.INCREASE)
                { // Going Right
                    // This is the last edge, so no return is needed after the flip.
                    if ((mySprite.Position.Right - directionItem.XSpeed) <= box.Left)
                    { // Bounce to Left direction

                        directionItem.XDirection = MovingDirectionModifier.DECREASE;

                        mySprite.ModifyPosition(mySprite.Position.X - (mySprite.Position.Right - box.Left), mySprite.Position.Y);
                    }
                }
            }

        }

        /// <summary>
        /// Empty hook called after every bounce, once per obstacle hit, for a subclass to override.
        /// </summary>
        public virtual void AdditionalActions()
        { // Update if required...

        }

    }


}
