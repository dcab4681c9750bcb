/*
 * Culls graphics to the camera on every cycle. The current screen graphics are cleared, then
 * refilled from SpriteBatchActionsBackup.ScreenGraphics. Only entries that are fixed in place or
 * that fall inside the camera view area are copied back. Each graphic type has its own visibility
 * test.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using GameObjects.GameScreens;
using GameObjects.GameGraphics;
using GameObjects.GameManager;
using GameObjects.GamePlayers;

namespace GameObjects.GameRules
{
    public class Rule_CopyOnScreenSpriteBatch : GameRule
    {
        public Rule_CopyOnScreenSpriteBatch() : base("Rule_CopyOnScreenSpriteBatch", "CopyOnScreenSpriteBatch")
        {
        }

        /// <summary>
        /// Always matches, so the visible set is rebuilt on every cycle.
        /// </summary>
        public override void Check()
        {
            CriteriaMatched = true;
        }

        public override void Action()
        {
            if (CriteriaMatched == true)
            {
                // Place all items on Screen ...
                SpriteBatchActions.ClearScreenGraphics();

                Rectangle viewArea = SpriteBatchActions.GetCameraViewArea();

                // The backup holds the graphics to choose from, and entries are re-added in its
                // order. Graphic types not handled by the switch are never re-added.
                foreach(ScreenGraphic graphic in SpriteBatchActionsBackup.ScreenGraphics) {
                    switch (graphic.GraphicType)
                    {
                        case ScreenGraphicType.Sprite:
                            // Fixed-position sprites are always kept; other sprites only when
                            // their rectangle intersects the camera view.
                            if (((GameSprite)graphic).FixedPosition == true || viewArea.Intersects(((GameSprite)graphic).Position) == true)
                            {
                                SpriteBatchActions.AddScreenGraphics((GameSprite)graphic);
                            }
                            break;
                        case ScreenGraphicType.Text:
                            // Text is tested by its position point alone. A text whose start lies
                            // outside the view is dropped even if part of it would reach into it.
                            if (((GameText)graphic).FixedPosition == true || viewArea.Contains(new Point((int)((GameText)graphic).TextPosition.X, (int)((GameText)graphic).TextPosition.Y)) == true)
                            {
                                SpriteBatchActions.AddScreenGraphics((GameText)graphic);
                            }
                            break;
                        case ScreenGraphicType.LineSprite:
                            GameLineSprite gameLine = (GameLineSprite)graphic;
                            // A line's bounding box is built from the smaller and larger end
                            // coordinates. Example: start (10, 50) and end (40, 20) give x 10..40
                            // and y 20..50, the rectangle (10, 20, 30, 30).
                            int lx1 = (int)(gameLine.LineStartPosition.X < gameLine.LineEndPosition.X ? gameLine.LineStartPosition.X : gameLine.LineEndPosition.X); 
                            int lx2 = (int)(gameLine.LineStartPosition.X > gameLine.LineEndPosition.X ? gameLine.LineStartPosition.X : gameLine.LineEndPosition.X);

                            int ly1 = (int)(gameLine.LineStartPosition.Y < gameLine.LineEndPosition.Y ? gameLine.LineStartPosition.Y : gameLine.LineEndPosition.Y);
                            int ly2 = (int)(gameLine.LineStartPosition.Y > gameLine.LineEndPosition.Y ? gameLine.LineStartPosition.Y : gameLine.LineEndPosition.Y);

                            if (viewArea.Intersects(new Rectangle(lx1, ly1, lx2 - lx1, ly2 - ly1)) == true)
                            {
                                SpriteBatchActions.AddScreenGraphics((GameLineSprite)graphic);
                            }
                            break;
                        case ScreenGraphicType.BoxSprite:
                            // Box sprites have no fixed-position check and are kept only when they
                            // intersect the view.
                            if (viewArea.Intersects(((GameBoxSprite)graphic).BoxRectangle) == true)
                            {
                                SpriteBatchActions.AddScreenGraphics((GameBoxSprite)graphic);
                            }
                            break;
                    }
                }
            }
        }
    }
}
