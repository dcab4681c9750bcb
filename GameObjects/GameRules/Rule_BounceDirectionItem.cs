/*
 * Bounces a moving sprite item off rectangles by flipping its X or Y direction and snapping it
 * back to the rectangle's edge. The rectangles come either as fixed boxes captured at construction
 * (the window bounds by default) or as other sprite items whose current positions are read on
 * every Action. Check only confirms that the item can move in 2D. Action walks the fixed boxes and
 * then the moving ones, calling CheckCollision for each. The static CheckInBox overlap test is
 * also used by Rule_AddScoreWhenHit.
 */
using System;
using System.Collections.Generic;
using GameObjects.GameGraphics;
using GameObjects.GamePlayers;
using GameObjects.GameItems;
using Microsoft.Xna.Framework;

namespace GameObjects.GameRules
{
    public class Rule_BounceDirectionItem : GameRule
    {
        private GameItem gameItem = null;
        private List<Rectangle> staticBoxes = null;

        private List<IGameSpriteItem> movingSpriteItemBoxes = null;

        public Rule_BounceDirectionItem(GameItem item, Rectangle border)
            : base("Rule_BounceDirectionItem - OffBorder: " + item.Name, item.Name + " : Bounce GameItem When within Border using TargetLocation")
        {
            this.gameItem = item;
            // Both lists are always created, even when one stays empty, so Action can loop over
            // them without null checks.
            this.staticBoxes = new List<Rectangle>();

            this.movingSpriteItemBoxes = new List<IGameSpriteItem>();

            this.staticBoxes.Add(border);
        }

        public Rule_BounceDirectionItem(GameItem item, List<Rectangle> borders)
            : base("Rule_BounceDirectionItem - OffBorder: " + item.Name, item.Name + " : Bounce GameItem When within Border using TargetLocation")
        {
            this.gameItem = item;
            this.staticBoxes = new List<Rectangle>();

            this.movingSpriteItemBoxes = new List<IGameSpriteItem>();

            this.staticBoxes.AddRange(borders);
        }

        public Rule_BounceDirectionItem(GameItem item, ref IGameSpriteItem gameItemBorder)
            : base("Rule_BounceDirectionItem - OffBorder: " + item.Name, item.Name + " : Bounce GameItem When within Border using TargetLocation")
        {
            this.gameItem = item;
            this.staticBoxes = new List<Rectangle>();

            this.movingSpriteItemBoxes = new List<IGameSpriteItem>();

            this.movingSpriteItemBoxes.Add(gameItemBorder);
        }

        public Rule_BounceDirectionItem(GameItem item, ref List<IGameSpriteItem> gameItemBorders)
            : base("Rule_BounceDirectionItem - OffBorder: " + item.Name, item.Name + " : Bounce GameItem When within Border using TargetLocation")
        {
            this.gameItem = item;
            this.staticBoxes = new List<Rectangle>();

            this.movingSpriteItemBoxes = new List<IGameSpriteItem>();

            // Items are copied into a new list, so later changes to the caller's list are not seen
            // by this rule.
            foreach (IGameSpriteItem gsi in gameItemBorders)
            {
                this.movingSpriteItemBoxes.Add(gsi);
            }
        }

        public Rule_BounceDirectionItem(GameItem item)
            : base("Rule_BounceDirectionItem - OffScreen: " + item.Name, item.Name + " : Bounce GameItem When OffScreen using TargetLocation")
        {
            this.gameItem = item;
            this.staticBoxes = new List<Rectangle>();

            this.movingSpriteItemBoxes = new List<IGameSpriteItem>();

            // Uses the window size at construction time; a later resize does not change this box.
            this.staticBoxes.Add(new Rectangle(0, 0, GameManager.SharedValues.WindowWidth, GameManager.SharedValues.WindowHeight));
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
                    IMove2DDirectionItem item = (IMove2DDirectionItem)this.gameItem;
                    if (this.gameItem is IGameSpriteItem)
                    {
                        GameSprite sprite = ((IGameSpriteItem)this.gameItem).MySprite;

                        foreach(Rectangle box in staticBoxes)
                        {
                            CheckCollision(box, sprite, item);
                        }

                        foreach (IGameSpriteItem gameSpriteItem in movingSpriteItemBoxes)
                        {
                            // Moving boxes are read from each item's sprite on every call, so
                            // their latest positions are used.
                            CheckCollision(gameSpriteItem.MySprite.Position, sprite, item);
                        }
                    }
                }

                this.CriteriaMatched = false;
            }
        }

        /// <summary>
        /// Acts only when the sprite overlaps the box. At most one branch runs per call, tested in
        /// the order top, bottom, left, right, so when both a Y branch and an X branch qualify,
        /// only the Y direction changes in that call. A branch needs both the edge reached and
        /// movement toward it. The shift lines the sprite's edge up with the box edge: with box.Top
        /// 0 and sprite Top -5 while moving with DECREASE, Y becomes Y - (-5 - 0) = Y + 5, which
        /// puts Top at 0.
        /// </summary>
        public static void CheckCollision(Rectangle box, GameSprite mySprite, IMove2DDirectionItem directionItem)
        {
            if (CheckInBox(box, mySprite.Position))
            {
                if ((mySprite.Position.Top <= box.Top) && (directionItem.YDirection == MovingDirectionModifier.DECREASE))
                {
                    directionItem.YDirection = MovingDirectionModifier.INCREASE;
                    mySprite.ModifyPosition(mySprite.Position.X, mySprite.Position.Y - (mySprite.Position.Top - box.Top));
                }
                else if ((mySprite.Position.Bottom >= box.Bottom) && (directionItem.YDirection == MovingDirectionModifier.INCREASE))
                {
                    directionItem.YDirection = MovingDirectionModifier.DECREASE;
                    mySprite.ModifyPosition(mySprite.Position.X, mySprite.Position.Y - (mySprite.Position.Bottom - box.Bottom));
                }
                else if ((mySprite.Position.Left <= box.Left) && (directionItem.XDirection == MovingDirectionModifier.DECREASE))
                {
                    directionItem.XDirection = MovingDirectionModifier.INCREASE;
                    mySprite.ModifyPosition(mySprite.Position.X - (mySprite.Position.Left - box.Left), mySprite.Position.Y);
                }
                else if ((mySprite.Position.Right >= box.Right) && (directionItem.XDirection == MovingDirectionModifier.INCREASE))
                {
                    directionItem.XDirection = MovingDirectionModifier.DECREASE;
                    mySprite.ModifyPosition(mySprite.Position.X - (mySprite.Position.Right - box.Right), mySprite.Position.Y);
                }
            }
        }

        /// <summary>
        /// Edges are inclusive, so rectangles that merely touch count as overlapping. With box (0,
        /// 0, 10, 10), whose Right is 10, a position with Left 10 still returns true.
        /// </summary>
        public static Boolean CheckInBox(Rectangle box, Rectangle myPosition)
        {
            if ((myPosition.Left <= box.Right) && (myPosition.Right >= box.Left) && (myPosition.Bottom >= box.Top) && (myPosition.Top <= box.Bottom))
            {
                return true;
            }
            return false;
        }
    }
}
