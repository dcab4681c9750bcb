/*
 * Keeps one shared, ordered list of screen graphics (sprites, text, lines and boxes) and an
 * optional 2D camera offset, and draws that list each frame through the sprite batch held in
 * SharedValues. Callers add, insert, find, reorder and remove entries by reference, by index or by
 * name. List order is draw order, so earlier entries end up behind later ones. DrawSpriteBatch
 * clears the device, begins the batch with a sampler and transform chosen from the draw mode and
 * the camera, drops null entries, draws each entry by its GraphicType, and ends the batch. The
 * pixel collision methods compare the alpha of two sprites' colour arrays over their overlapping
 * rectangles, and the general one leaves a green marker box in SpriteBatchActions' list where it
 * finds a hit.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using GameObjects.GameManager;
using GameObjects.GamePlayers;
using GameObjects.GameLevels;

namespace GameObjects.GameGraphics
{
    /// <summary>
    /// Every member is static, so all callers share one graphics list, one set of dictionaries and
    /// one camera. Name lookups in this class require equal length plus Contains, which together
    /// mean the two names are identical under ordinal comparison.
    /// </summary>
    public static class SpriteBatchActionsBackup
    {
        //To manage Screen Graphics
        public static Dictionary<string, ScreenGraphic> ScreenGraphicsByName = new Dictionary<string, ScreenGraphic>();
        /// <summary>
        /// Starts as an empty list, but the public setter can replace it with any list or with
        /// null, which is why the add methods re-create it when it is null.
        /// </summary>
        static List<ScreenGraphic> _screenGraphics = new List<ScreenGraphic>();
        public static List<ScreenGraphic> ScreenGraphics { get { return _screenGraphics; } set { _screenGraphics = value; } }

        //To manage textures in the SpriteBatch
        static Dictionary<string, Texture2D> _textures2D;
        /// <summary>
        /// Has no initializer, so it is null until a caller assigns a dictionary; the same holds
        /// for Fonts and SpriteAtlasHandlers.
        /// </summary>
        public static Dictionary<string, Texture2D> Textures2D { get { return _textures2D; } set { _textures2D = value; } }

        //Fonts: to manage fonts in the SpriteBatch
        static Dictionary<string, SpriteFont> _fonts;
        public static Dictionary<string, SpriteFont> Fonts { get { return _fonts; } set { _fonts = value; } }

        //Sprite Atlas: to manage atlas textures (allows to use more than one texture)
        static Dictionary<string, SpriteAtlasHandler> _spriteAtlasHandlers;
        public static Dictionary<string, SpriteAtlasHandler> SpriteAtlasHandlers { get { return _spriteAtlasHandlers; } set { _spriteAtlasHandlers = value; } }

        //Camera Position - LEAVES NULL IF THE CAMERA IS A NON ISSUE IS THE LEVEL
        static Point? camera2D = null; public static Point? Camera2D { get { return camera2D; } }

        /// <summary>
        /// Returns the new count, not the index. A negative position is clamped to 0, and a
        /// position above Count makes List.Insert throw ArgumentOutOfRangeException. Example: with
        /// 3 entries, position -2 inserts at index 0 and returns 4.
        /// </summary>
        public static int AddScreenGraphics(ScreenGraphic graphic, int position) {
            if (position < 0) { position = 0; }
            if (ScreenGraphics == null) { ScreenGraphics = new List<ScreenGraphic>(); }
            ScreenGraphics.Insert(position, graphic);
            // Insert in position, not add on top
            return ScreenGraphics.Count();
        }
        /// <summary>
        /// The appended graphic is drawn last, on top of the others, and the returned count equals
        /// its index plus one, e.g. 1 for an empty list.
        /// </summary>
        public static int AddScreenGraphics(ScreenGraphic graphic) {
            if (ScreenGraphics == null) { ScreenGraphics = new List<ScreenGraphic>(); }
            // Add on top of list
            ScreenGraphics.Add(graphic);
            return ScreenGraphics.Count();
        }
        /// <summary>
        /// The duplicate test uses List.Contains on the object itself, so it compares with the
        /// graphic's Equals and not with GraphicName. A refused add returns 0, while a successful
        /// one returns at least 1.
        /// </summary>
        public static int AddScreenGraphics(ScreenGraphic graphic, bool allowDuplicateName) {
            if (ScreenGraphics == null) { ScreenGraphics = new List<ScreenGraphic>(); }
            if (allowDuplicateName || (!ScreenGraphics.Contains(graphic))) { 
                ScreenGraphics.Add(graphic); 
                return ScreenGraphics.Count();
            }
            return 0;
        }

        /// <summary>
        /// Index 0 is drawn first, so every graphic already in the list draws over this one; the
        /// return value is always that index, 0.
        /// </summary>
        public static int AddScreenGraphicsAsBackground(ScreenGraphic graphic) {
            if (ScreenGraphics == null) { ScreenGraphics = new List<ScreenGraphic>(); }
            // Insert at position 0
            ScreenGraphics.Insert(0, graphic);
            return 0;
        }

        /// <summary>
        /// Appends each graphic in order and collects the count returned after each add, e.g. two
        /// graphics added to a list of 3 give [4, 5].
        /// </summary>
        public static List<int> AddScreenGraphics(List<ScreenGraphic> graphics) {
            if (ScreenGraphics == null) { ScreenGraphics = new List<ScreenGraphic>(); }
            List<int> listGraphicPositions = new List<int>();
            foreach (ScreenGraphic sg in graphics) {
                listGraphicPositions.Add(AddScreenGraphics(sg));
            }
            return listGraphicPositions;
        }

        /// <summary>
        /// Appends every sprite of the player's PlayerGameSprite in its own order with no duplicate
        /// check, so calling it twice lists each sprite twice.
        /// </summary>
        public static void AddScreenGraphics(GamePlayer player) {//This adds all player's sprites to Screen Graphics
            if (ScreenGraphics == null) { ScreenGraphics = new List<ScreenGraphic>(); }
            foreach (GameSprite gs in player.PlayerGameSprite.Sprites) {
                ScreenGraphics.Add(gs);
            }
        }

        /// <summary>
        /// Copies the texture and atlas source rectangle of the given sprite onto every listed
        /// sprite with the same name, because the loop does not stop at the first match. Nothing
        /// changes unless the given graphic is a Sprite and the listed entry has the same type.
        /// </summary>
        public static void ModifyScreenGraphic(string graphicName, ScreenGraphic graphic) {
            if (ScreenGraphics != null) {
                for (int i = 0; i < ScreenGraphics.Count(); i++) {
                    // Equal length plus Contains makes this an exact name match, so a partial name
                    // never matches.
                    if (ScreenGraphics[i] != null && ScreenGraphics[i].GraphicName != null && ScreenGraphics[i].GraphicName.Length == graphicName.Length && ScreenGraphics[i].GraphicName.Contains(graphicName) && graphic.GraphicType == ScreenGraphics[i].GraphicType && graphic.GraphicType == ScreenGraphicType.Sprite) {
                        ((GameSprite)ScreenGraphics[i]).ModifySpriteTexture(((GameSprite)graphic).Texture);
                        ((GameSprite)ScreenGraphics[i]).ModifySourcePosition(((GameSprite)graphic).SourcePosition);
                    }

                }
            }
        }

        /// <summary>
        /// Removes every entry whose name equals graphicName. After a removal the later items shift
        /// down by one, so i and count are decremented and the same index is examined again.
        /// Example: removing X from [A, X, X, B] checks index 1 twice and leaves [A, B].
        /// </summary>
        public static void RemoveScreenGraphics(string graphicName) {
            if (graphicName != null) {
                if (ScreenGraphics != null) {
                    for (int i = 0, count = ScreenGraphics.Count(); i < count; i++) {
                        if (ScreenGraphics[i] != null && ScreenGraphics[i].GraphicName != null && ScreenGraphics[i].GraphicName.Length == graphicName.Length && ScreenGraphics[i].GraphicName.Contains(graphicName)) {
                            ScreenGraphics.Remove(ScreenGraphics[i]);
                            count--;
                            i--;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the index of the first entry with exactly this name, or -1 when the list is null
        /// or empty, the name is null, or nothing matches.
        /// </summary>
        public static int GetScreenGraphicsPositionInBatch(string graphicName) {

            if (ScreenGraphics != null && ScreenGraphics.Count() > 0 && graphicName != null) {
                for (int i = 0, count = ScreenGraphics.Count(); i < count; i++) {
                    if (ScreenGraphics[i] != null && ScreenGraphics[i].GraphicName != null && ScreenGraphics[i].GraphicName.Length == graphicName.Length && ScreenGraphics[i].GraphicName.Contains(graphicName)) {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Matches by object equality rather than by name and returns the index of the first
        /// occurrence, or -1 when the graphic is absent.
        /// </summary>
        public static int GetScreenGraphicsPositionInBatch(ScreenGraphic graphic) {

            if (!ScreenGraphics.Contains(graphic)) { return -1; }
            return ScreenGraphics.IndexOf(graphic);
        }

        /// <summary>
        /// Removes only the first entry equal to graphic, so any further copies stay listed.
        /// </summary>
        public static void RemoveScreenGraphics(ScreenGraphic graphic) {
            if (ScreenGraphics != null && ScreenGraphics.Contains(graphic)) {
                    ScreenGraphics.Remove(graphic); //Remove a ScreenGraphic from the batch SpriteBatch List<ScreenGraphic>
            }
        }

        /// <summary>
        /// graphicPos must lie in 0..Count-1, otherwise List.RemoveAt throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static void RemoveScreenGraphics(int graphicPos ) {
            ScreenGraphics.RemoveAt(graphicPos);
        }

        /// <summary>
        /// Assigns a new list instead of clearing the old one, so a list reference taken earlier
        /// from ScreenGraphics keeps its entries.
        /// </summary>
        public static void ClearScreenGraphics()
        {
            ScreenGraphics = new List<ScreenGraphic>();
        }

        // Use Camera Position - sets the Camera position to then have the Draw Position Method give the View Sprites 
        public static void Set2DCamera(int x, int y) { camera2D = new Point(x, y); }
        /// <summary>
        /// Null means no camera has been set, and nothing in this class sets it back to null once
        /// Set2DCamera has run.
        /// </summary>
        public static Point? Get2DCamera() { return camera2D; }
        /// <summary>
        /// Shifts the rectangle by minus the camera offset and keeps its size. Example: camera
        /// (100, 50) turns (300, 200, 32, 32) into (200, 150, 32, 32). Without a camera the input
        /// comes back unchanged.
        /// </summary>
        public static Rectangle DefinePositionOnCamera(Rectangle initialRectangle) {
            if (Camera2D != null) {
                return new Rectangle(initialRectangle.X - Camera2D.Value.X, initialRectangle.Y - Camera2D.Value.Y, initialRectangle.Width, initialRectangle.Height);
                }
            else { return initialRectangle; }
            }

        /// <summary>
        /// Applies the same shift to a vector: camera (100, 50) turns (10, 10) into (-90, -40).
        /// </summary>
        public static Vector2 DefinePositionOnCamera(Vector2 initialVector2) {
            if (Camera2D != null) {
                return new Vector2(initialVector2.X - Camera2D.Value.X, initialVector2.Y - Camera2D.Value.Y);
                }
            else { return initialVector2; }
            }

        /// <summary>
        /// With a camera, the area starts at minus the camera offset and has the graphics device's
        /// screen size; camera (100, 50) on an 800x600 screen gives (-100, -50, 800, 600). Without
        /// one, it is the SharedValues window size at the origin.
        /// </summary>
        public static Rectangle GetCameraViewArea() {
            if (Camera2D != null) {                
                return new Rectangle(0 - Camera2D.Value.X, 0 - Camera2D.Value.Y, GameGraphicDevice.ScreenWidth, GameGraphicDevice.ScreenHeight);
                }
            else { return new Rectangle(0, 0, SharedValues.WindowWidth, SharedValues.WindowHeight); }
            }

        /// <summary>
        /// Draws the whole list once: clear, Begin, one draw per entry, End. If
        /// SharedValues.SpriteBatch is null, only the clear runs.
        /// </summary>
        public static void DrawSpriteBatch() {

            // The clear comes before Begin and fills the whole target with ClearColor, so each
            // frame is redrawn from nothing.
            if (GameGraphicDevice.GraphicsDevice != null) {
                GameGraphicDevice.GraphicsDevice.Clear(GameGraphicDevice.ClearColor); //Clears the draw area: the whole screen and set it's new color 
                }

            //spriteBatch.Begin parameters: sorting/layering, blend state, sampler state (wrapping & clamping), depth stencil state, rasterizer state, effect and transform matrix
            if (SharedValues.SpriteBatch != null) {

                // With a camera, the batch transform moves everything by plus the camera offset.
                // Fixed-position sprites and text also pass through DefinePositionOnCamera, which
                // subtracts that same offset, so they land on their own coordinates. Example: with
                // camera (100, 50), a fixed sprite at (10, 10) becomes (-90, -40) and then shows
                // at (10, 10), while a non-fixed sprite at (10, 10) shows at (110, 60).
                if (Camera2D != null) {
                    // The two modes differ only in the sampler. Null keeps the batch default of
                    // linear filtering, while PointClamp samples the nearest texel for a sharp
                    // pixel look. Deferred sorting draws in call order, so list order decides
                    // layering.
                    switch(SharedValues.spriteBatchDrawMode) {
                        case SpriteBatchDrawMode.BLUR:
                        SharedValues.SpriteBatch.Begin(
                        SpriteSortMode.Deferred,
                        BlendState.AlphaBlend,
                        null, 
                        null, 
                        null, 
                        null, 
                        Matrix.CreateTranslation(camera2D.Value.X, camera2D.Value.Y, 0));
                    break;
                    case SpriteBatchDrawMode.BLOCKY:
                        SharedValues.SpriteBatch.Begin(
                        SpriteSortMode.Deferred,
                        BlendState.AlphaBlend,
                        SamplerState.PointClamp, //only change
                        null, 
                        null, 
                        null, 
                        Matrix.CreateTranslation(camera2D.Value.X, camera2D.Value.Y, 0));
                    break;
                    }
                } 
                else {
                    // Uses the same two modes without a transform matrix, so positions are taken
                    // directly as screen coordinates.
                    switch(SharedValues.spriteBatchDrawMode) {
                        case SpriteBatchDrawMode.BLUR:
                        SharedValues.SpriteBatch.Begin(
                        SpriteSortMode.Deferred,
                        BlendState.AlphaBlend,
                        null, //SamplerState
                        null, //DepthStencilState, 
                        null, //RasterizerState, 
                        null, //Effect
                        null);
                    break;
                    case SpriteBatchDrawMode.BLOCKY:
                        SharedValues.SpriteBatch.Begin(
                        SpriteSortMode.Deferred,
                        BlendState.AlphaBlend,
                        SamplerState.PointClamp, //only change
                        null, //DepthStencilState, 
                        null, //RasterizerState, 
                        null, //Effect
                        null);
                    break;
                    }
                }


                if (ScreenGraphics != null) {
                    // Null entries are removed before the foreach below, because a foreach over a
                    // List cannot remove items while it is running.
                    for (int ig = 0; ig < ScreenGraphics.Count; ig++) {//Clears Screen Graphics that cease to exist (also great to eliminate bugs)
                        if (ScreenGraphics[ig] == null) {
                            ScreenGraphics.RemoveAt(ig);
                            }
                        }


                    // Iterates in list order, and with Deferred sorting each entry is drawn over
                    // the ones before it.
                    foreach (ScreenGraphic screenGraphic in ScreenGraphics) {

                    if (screenGraphic != null) {

                        switch (screenGraphic.GraphicType) {
                            case ScreenGraphicType.Sprite:
                                // A non-null SourcePosition marks an atlas sprite: only that
                                // sub-rectangle of the texture is drawn, scaled into the Position
                                // rectangle.
                                if (((GameSprite)screenGraphic).SourcePosition != null) {//If sprite is Atlas
                                    // FixedPosition sprites get the camera compensation described
                                    // above; all others are drawn at Position and move with the
                                    // camera transform.
                                    if (((GameSprite)screenGraphic).FixedPosition) {
                                        if (((GameSprite)screenGraphic).FixedPosition) {
                                            SharedValues.SpriteBatch.Draw(((GameSprite)screenGraphic).Texture, DefinePositionOnCamera(((GameSprite)screenGraphic).Position), ((GameSprite)screenGraphic).SourcePosition, ((GameSprite)screenGraphic).Colour);
                                        }
                                    }
                                    else {
                                        SharedValues.SpriteBatch.Draw(((GameSprite)screenGraphic).Texture, ((GameSprite)screenGraphic).Position, ((GameSprite)screenGraphic).SourcePosition, ((GameSprite)screenGraphic).Colour);
                                    }
                                }
                                else {
                                    // Without a source rectangle, the whole texture is stretched
                                    // into Position.
                                    if (((GameSprite)screenGraphic).FixedPosition) {
                                        if (((GameSprite)screenGraphic).FixedPosition) {
                                            SharedValues.SpriteBatch.Draw(((GameSprite)screenGraphic).Texture, DefinePositionOnCamera(((GameSprite)screenGraphic).Position), ((GameSprite)screenGraphic).Colour);
                                        }
                                    }
                                    else {
                                        SharedValues.SpriteBatch.Draw(((GameSprite)screenGraphic).Texture, ((GameSprite)screenGraphic).Position, ((GameSprite)screenGraphic).Colour);
                                    }
                                }

                            // When BoundingBox is set, a red outline of GetBoundingRectangle, 3
                            // pixels thick, is drawn right after the sprite in the same batch. It
                            // therefore sits on top of the sprite and follows the camera transform
                            // without fixed-position compensation.
                            if (((GameSprite)screenGraphic).BoundingBox) {

                                ((GameSprite)screenGraphic).GetBoundingRectangle();
                                Primitives2D.DrawRectangle(((GameSprite)screenGraphic).GetBoundingRectangle(), Color.Red, 3);
                            }

                            break;

                            case ScreenGraphicType.Text:

                                // Text is drawn with its rotation, origin, scale, effects and
                                // layer depth. The layer depth does not change draw order, because
                                // the batch uses Deferred sorting.
                                GameText tempText = (GameText)screenGraphic;

                                // A null Value or a null font skips the entry and writes a warning
                                // to the console instead of throwing. This repeats every frame for
                                // as long as the entry stays listed.
                                if (tempText.Value != null && tempText.TextFont != null) {
                                    SharedValues.SpriteBatch.DrawString(tempText.TextFont, tempText.Value.ToString(), (tempText.FixedPosition ? DefinePositionOnCamera(tempText.TextPosition) : tempText.TextPosition), tempText.TextColour, tempText.Rotation, tempText.Origin, tempText.Scale, tempText.Effects, tempText.LayerDepth);
                                }
                                else {
                                    Console.WriteLine("Warning Null TextFont Detected");
                                }

                            break;

                            case ScreenGraphicType.LineSprite:

                                // Lines and boxes use their coordinates as given, so with a camera
                                // they move with the batch transform like non-fixed sprites; both
                                // are drawn 3 pixels thick.
                                GameLineSprite tempGLS = (GameLineSprite)screenGraphic;
                                Primitives2D.DrawLine(tempGLS.LineStartPosition, tempGLS.LineEndPosition, tempGLS.Colour, 3);

                            break;

                            case ScreenGraphicType.BoxSprite:

                                GameBoxSprite tempGBS = (GameBoxSprite)screenGraphic;
                                Primitives2D.DrawRectangle(tempGBS.BoxRectangle, tempGBS.Colour, 3);
                            

                            break;
                            }
                        }
                    }

                }
                // End runs whenever the batch exists and flushes all queued draws to the screen.
                SharedValues.SpriteBatch.End();
            }
        }



        /// <summary>
        /// Sorts only the Sprite entries by ascending GetPositionZ, so a higher Z draws later, on
        /// top. Sprite slots are recorded first and sprites are swapped only among those slots, so
        /// text, lines, boxes and nulls keep their indices. Example: [S z=5, Text, S z=2] has
        /// sprite slots [0, 2] and becomes [S z=2, Text, S z=5]. Sprites with equal Z are never
        /// swapped.
        /// </summary>
        public static void OrderGameSpritesByZ() {
            bool notFinished = true;

            List<int> positionsSprites = new List<int>();
            for (int i = 0; i < ScreenGraphics.Count; i++) {
                if (ScreenGraphics[i] != null && ScreenGraphics[i].GraphicType == ScreenGraphicType.Sprite) {
                    positionsSprites.Add(i);
                }
            }

            // Each pass swaps adjacent sprites that are out of order, and the loop ends after a
            // pass with no swap.
            while (notFinished) {
                notFinished = false;
                for (int i = 0; i < positionsSprites.Count - 1; i++) {

                    if (((GameSprite)ScreenGraphics[positionsSprites[i]]).GetPositionZ() > ((GameSprite)ScreenGraphics[positionsSprites[i + 1]]).GetPositionZ()) {
                        ScreenGraphic auxSprite = ScreenGraphics[positionsSprites[i]];
                        ScreenGraphics[positionsSprites[i]] = ScreenGraphics[positionsSprites[i + 1]];
                        ScreenGraphics[positionsSprites[i + 1]] = auxSprite;
                        notFinished = true;
                        }
                    }
                }
            }


        /// <summary>
        /// Finds both sprites by name and type. If gs1 sits before gs2, it swaps them and returns
        /// false; it returns true when gs1 already comes after gs2 or when either sprite is not
        /// listed. Example: gs1 at 2 and gs2 at 5 are swapped and the call returns false; gs1 at 5
        /// and gs2 at 2 return true with no change.
        /// </summary>
        public static bool CheckSpritesInOrder(GameSprite gs1, GameSprite gs2) {//Swaps the sprites and returns false when gs1 comes before gs2 in the batch
            int posInBatchGs1 = -1;
            int posInBatchGs2 = -1;
            // The search ends once both indices are found, and the else-if lets one entry fill
            // only one index, checked for gs1 first. Until then, a later entry matching a name
            // already found replaces the earlier index.
            for (int i = 0; i < ScreenGraphics.Count() && (posInBatchGs1 == -1 || posInBatchGs2 == -1); i++) {
                if (ScreenGraphics[i] != null && ScreenGraphics[i].GraphicName != null && ScreenGraphics[i].GraphicName.Length == gs1.GraphicName.Length && ScreenGraphics[i].GraphicName.Contains(gs1.GraphicName) && gs1.GraphicType == ScreenGraphics[i].GraphicType) {
                    posInBatchGs1 = i;
                    }
                else if (ScreenGraphics[i] != null && ScreenGraphics[i].GraphicName != null && ScreenGraphics[i].GraphicName.Length == gs2.GraphicName.Length && ScreenGraphics[i].GraphicName.Contains(gs2.GraphicName) && gs2.GraphicType == ScreenGraphics[i].GraphicType) {
                    posInBatchGs2 = i;
                }
            }

            if (posInBatchGs1 != -1 && posInBatchGs1 < posInBatchGs2) {
                SwapSpritesPosition(posInBatchGs1, gs1, posInBatchGs2, gs2);
                return false;
            }
            else {
                return true;
            }

        }



        /// <summary>
        /// Locates both sprites the same way as CheckSpritesInOrder and swaps them with no order
        /// test; if either is missing, the overload below does nothing.
        /// </summary>
        public static void SwapSpritesPosition(GameSprite gs1, GameSprite gs2) {
            int posInBatchGs1 = -1;
            int posInBatchGs2 = -1;
            for (int i = 0; i < ScreenGraphics.Count() && (posInBatchGs1 == -1 || posInBatchGs2 == -1); i++) {
                if (ScreenGraphics[i] != null && ScreenGraphics[i].GraphicName != null && ScreenGraphics[i].GraphicName.Length == gs1.GraphicName.Length && ScreenGraphics[i].GraphicName.Contains(gs1.GraphicName) && gs1.GraphicType == ScreenGraphics[i].GraphicType) {
                    posInBatchGs1 = i;
                    }
                else if (ScreenGraphics[i] != null && ScreenGraphics[i].GraphicName != null && ScreenGraphics[i].GraphicName.Length == gs2.GraphicName.Length && ScreenGraphics[i].GraphicName.Contains(gs2.GraphicName) && gs2.GraphicType == ScreenGraphics[i].GraphicType) {
                    posInBatchGs2 = i;
                }
            }
            SwapSpritesPosition(posInBatchGs1, gs1, posInBatchGs2, gs2);
        }


        /// <summary>
        /// Each removal is followed by an insert at the same index, so Count and all other indices
        /// stay unchanged between steps. The arguments themselves are written into the slots, gs2
        /// at pos1 and gs1 at pos2, replacing whatever objects were listed there. Both positions
        /// must be in range.
        /// </summary>
        public static void SwapSpritesPosition(int pos1, GameSprite gs1, int pos2, GameSprite gs2) {
            if (pos1 != -1 && pos2 != -1) {
                ScreenGraphics.RemoveAt(pos1);
                ScreenGraphics.Insert(pos1, gs2);
                ScreenGraphics.RemoveAt(pos2);
                ScreenGraphics.Insert(pos2, gs1);
            }
        }


        //Checks pixel collision between sprites (first Sprite in a collision should be the PLAYER)
        //When only PixelFromBot1 is given, the collision is checked from the bottom of the first sprite (the other should be a platform to land on)
        public static bool CheckCollisionSprites(GameSprite gs1, int? PixelFromBot1, GameSprite gs2, int? PixelFromBot2) {
            // Each sprite's colour array is read and its Position is copied into a rectangle. The
            // arrays must hold Width times Height colours, row by row, to fit the index arithmetic
            // in CheckIntersectPixels.
            Color[] _dataGs1 = gs1.GetColorDataArray;
            Color[] _dataGs2 = gs2.GetColorDataArray;
            Rectangle rectangleGs1 = new Rectangle(gs1.Position.X, gs1.Position.Y, gs1.Position.Width, gs1.Position.Height);
            Rectangle rectangleGs2 = new Rectangle(gs2.Position.X, gs2.Position.Y, gs2.Position.Width, gs2.Position.Height);
            
            // The bottom-up landing check runs only when a pixel limit is given for the first
            // sprite and none for the second; every other combination uses the full overlap check.
            if ((PixelFromBot1 != null) && (PixelFromBot2 == null)) {
                return SpriteBatchActionsBackup.CheckIntersectPixels(rectangleGs1, _dataGs1, rectangleGs2, _dataGs2, (int)PixelFromBot1);
                }
            
            return SpriteBatchActionsBackup.CheckIntersectPixels(rectangleGs1, _dataGs1, rectangleGs2, _dataGs2);
                    
            }


        //Recebe retangulo da imagem + No caso 0,0 - relativo rectangulo imagem Colidida, dimensões = textura desenhada
        /// <summary>
        /// rectangleA and rectangleB represent the rectangles delimiting the Texture of the graphic! So, the collision has to be between these and not the object lines (Hitbox is not the border but the feasible collision object representation between the real object).
        /// </summary>
        public static bool CheckIntersectPixels(Rectangle rectangleA, Color[] dataA, Rectangle rectangleB, Color[] dataB) {
            // Computes the overlap of the two rectangles in world coordinates and each rectangle's
            // offset into that overlap. It then tests the overlap row by row for a pixel where
            // both colours have non-zero alpha. Example: A (0, 0, 10, 10) and B (5, 3, 10, 10)
            // overlap in rows 3..9 and columns 5..9. A starts at offset (5, 3) and B at (0, 0), so
            // the first pair compared is A index 5 + 10*3 = 35 against B index 0.
            int xStartA = 0, yStartA = 0, xStartB = 0, yStartB = 0;

            int yStartI;
            // Only the rectangle that starts higher gets a non-zero start offset; the other begins
            // at its own row 0.
            if (rectangleA.Top < rectangleB.Top) {
                yStartI = rectangleB.Top;
                yStartA = yStartI - rectangleA.Top;
            }
            else {
                yStartI = rectangleA.Top;
                yStartB = yStartI - rectangleB.Top; //Or this line(depends on which one is inside the other)
            }

            // The overlap ends at the nearer bottom edge, and since Bottom is exclusive the loop
            // stops before that row.
            int yEndI;
            if (rectangleA.Bottom < rectangleB.Bottom) {
                yEndI = rectangleA.Bottom;
            }
            else {
                yEndI = rectangleB.Bottom;
            }

            int xStartI;
            if (rectangleA.Left < rectangleB.Left) {
                xStartI = rectangleB.Left;
                xStartA = xStartI - rectangleA.Left;
            }
            else {
                xStartI = rectangleA.Left;
                xStartB = xStartI - rectangleB.Left; //Or this line
            }

            int xEndI;
            if (rectangleA.Right < rectangleB.Right) {
                xEndI = rectangleA.Right;
            }
            else {
                xEndI = rectangleB.Right;
            }

            // Marker boxes left by an earlier hit are removed from SpriteBatchActions' list first.
            // Names match exactly, so the asterisk is a literal character and not a wildcard.
            SpriteBatchActions.RemoveScreenGraphics("TRY COL*");


            // When that list still holds more than 25 entries, the same removal runs again.
            if (SpriteBatchActions.ScreenGraphics.Count() > 25) {
                SpriteBatchActions.RemoveScreenGraphics("TRY COL*");
            }
            

            // Rejects rectangles that do not overlap, because a rectangle lying fully left of or
            // above the other gets a start offset beyond its own width or height. Example: A (0,
            // 0, 10, 10) and B (20, 0, 10, 10) give xStartA 20. Rectangles that only touch pass
            // this test but leave an empty loop range, so the result is still false.
            if (xStartA <= rectangleA.Width && yStartA <= rectangleA.Height && xStartB <= rectangleB.Width && yStartB <= rectangleB.Height && xStartA >= 0 && yStartA >= 0 && xStartB >= 0 && yStartB >= 0) {

                int yCountA = 0;
                for (int yCol = yStartI; yCol < yEndI; yCol++) {
                    int xCountA = 0;
                    for (int xCol = xStartI; xCol < xEndI; xCol++) {

                        // Both arrays are indexed row by row with their own widths, and they share
                        // the column and row counters because the overlap covers the same world
                        // pixels.
                        Color dataAPixelColor = dataA[xStartA + xCountA + rectangleA.Width * (yStartA + yCountA)];
                        Color dataBPixelColor = dataB[xStartB + xCountA + rectangleB.Width * (yStartB + yCountA)];

                        if (dataAPixelColor.A != 0 && dataBPixelColor.A != 0) {

                            // On the first hit, a green 10x10 box named "TRY COL*" centred on the
                            // hit pixel is added to SpriteBatchActions' list, and the next call
                            // removes it again.
                            SpriteBatchActions.AddScreenGraphics(new GameBoxSprite() {
                                Colour = Color.Green,
                                BoxRectangle = new Rectangle(xCol - 5, yCol - 5, 10, 10),
                                GraphicName = "TRY COL*",
                                Thickness = 3
                            });
                            return true;
                        }
                        xCountA++;
                    }
                    yCountA++;
                }
            }
            return false;
        }



        //Specialized collision for landing on platforms: scans sprite A from its bottom up and gives up once more than MaxFromBottomA pixels
        //have been checked since the first opaque pixel of A.
        public static bool CheckIntersectPixels(Rectangle rectangleA, Color[] dataA, Rectangle rectangleB, Color[] dataB, int MaxFromBottomA) {
            // Both branches compute yStartB as rectangleA.Bottom - rectangleB.Top, the row of B
            // just below A's last row. Example: B (0, 100, 50, 20) and A ending at 110 give 10 in
            // either branch. Scanning starts at A's bottom row and moves up, and each A row is
            // compared with the B row one pixel lower, so a hit means A rests on or has sunk into
            // B.
            int xStartA = 0, xStartB = 0, yStartB = 0;

            int yEndA = rectangleA.Bottom;

            if (rectangleB.Bottom > rectangleA.Bottom) {
                yStartB = rectangleB.Height - (rectangleB.Height - (rectangleA.Bottom - rectangleB.Top));
            }
            else {
                yStartB = rectangleB.Height + (rectangleA.Bottom - rectangleB.Bottom);
            }

            // The scan covers rectangleA.Bottom - yStartI rows; for A (0, 0, 8, 10) with B's top
            // at 5, that is 5 rows, A rows 9 down to 5.
            int yStartI;

            if (rectangleA.Top < rectangleB.Top) {
                yStartI = rectangleB.Top;
            }
            else {
                yStartI = rectangleA.Top;
            }

            // The horizontal overlap and its offsets are found as in the general overload.
            int xStartI;
            if (rectangleA.Left < rectangleB.Left) {
                xStartI = rectangleB.Left;
                xStartA = xStartI - rectangleA.Left;
            }
            else {
                xStartI = rectangleA.Left;
                xStartB = xStartI - rectangleB.Left; //Or this line
            }

            int xEndI;
            if (rectangleA.Right < rectangleB.Right) {
                xEndI = rectangleA.Right;
            }
            else {
                xEndI = rectangleB.Right;
            }

            // No vertical overlap test is made here, and a MaxFromBottomA of zero or less returns
            // false at once.
            if (xStartA <= rectangleA.Width && xStartB <= rectangleB.Width && xStartA >= 0 && xStartB >= 0 && MaxFromBottomA > 0) {
                
                int yCountA = rectangleA.Height - 1;
                bool passedBottom = false;
                int sumCounitng = 0;

                for (int yCol = yEndA; yCol > yStartI; yCol--) {

                    int xCountA = 0;
                    for (int xCol = xStartI; xCol < xEndI; xCol++) {
                        
                        // A is read from its own row yCountA, which counts up from its last row.
                        Color dataAPixelColor = dataA[xStartA + xCountA + rectangleA.Width * (yCountA)];
                        Color dataBPixelColor = Color.Transparent;
                        // B's row is yStartB minus the rows already climbed, and an index at or
                        // beyond the end of dataB reads as transparent.
                        int IndexDataB = xStartB + xCountA + rectangleB.Width * (yStartB - (rectangleA.Height - 1 - yCountA));

                        if (dataB.Count() > IndexDataB) { dataBPixelColor = dataB[IndexDataB]; }

                        if (dataAPixelColor.A != 0 && dataBPixelColor.A != 0) {
                            return true;
                        }

                        // The limit only starts counting at A's first opaque pixel, so transparent
                        // rows below A cost nothing.
                        if (dataAPixelColor.A != 0 && !passedBottom) {//Limits the countign of Pixels passed bottom to the ones belonging to the player
                            passedBottom = true;
                        }

                        // The count is per pixel, not per row. With an overlap 10 pixels wide and
                        // the first opaque pixel at the start of the bottom row, a limit of 25
                        // gives up at the 26th pixel, in the third row. That pixel is still tested
                        // for a hit first.
                        if (passedBottom) {
                            sumCounitng++;
                            if (sumCounitng > MaxFromBottomA) {
                                return false;
                            }
                        }
                        xCountA++;
                    }
                    yCountA--;
                }
            }
            return false;
        }



        /// <summary>
        /// Finds the first listed sprite with gs's name and recolours that listed object, which may
        /// be a different instance from gs.
        /// </summary>
        public static void SwapSpriteColor(GameSprite gs, Color colorFrom, Color colorTo) {
            GameSprite auxGS = null;
            // The loop stops as soon as a sprite is found.
            for (int i = 0; i < ScreenGraphics.Count && auxGS == null; i++) {
                if (ScreenGraphics[i].GraphicType == ScreenGraphicType.Sprite && ScreenGraphics[i].GraphicName != null && ScreenGraphics[i].GraphicName.Length == gs.GraphicName.Length && ScreenGraphics[i].GraphicName.Contains(gs.GraphicName)) {
                    auxGS = (GameSprite)ScreenGraphics[i];
                }
            }
            if (auxGS != null) {
                auxGS.SwapSpriteColor(colorFrom, colorTo);
            }
            
        }

        /// <summary>
        /// Uses the same search with a name string, and when no sprite matches nothing changes.
        /// </summary>
        public static void SwapSpriteColor(string spriteName, Color colorFrom, Color colorTo) {
            GameSprite auxGS = null;
            for (int i = 0; i < ScreenGraphics.Count && auxGS == null; i++) {
                if (ScreenGraphics[i].GraphicType == ScreenGraphicType.Sprite && ScreenGraphics[i].GraphicName != null && ScreenGraphics[i].GraphicName.Length == spriteName.Length && ScreenGraphics[i].GraphicName.Contains(spriteName)) {
                    auxGS = (GameSprite)ScreenGraphics[i];
                }
            }
            if (auxGS != null) {
                auxGS.SwapSpriteColor(colorFrom, colorTo);
            }

        }
    }
}
