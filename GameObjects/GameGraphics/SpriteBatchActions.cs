using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GameObjects.GameManager;
using GameObjects.GamePlayers;
using GameObjects.GameStates;

namespace GameObjects.GameGraphics
{
    /// <summary>
    /// Holds every graphic on screen in one static list, and list order is draw order, so later
    /// entries are drawn over earlier ones. Name lookups here match any graphic whose name contains
    /// the given string and take the first such match.
    /// </summary>
    public static class SpriteBatchActions
    {
        #region VARIABLES
        private static List<ScreenGraphic> _screenGraphics = new List<ScreenGraphic>();
        private static Dictionary<string, Texture2D> _textures2D;
        private static Dictionary<string, SpriteFont> _fonts;
        private static Dictionary<string, SpriteAtlasHandler> _spriteAtlasHandlers;
        #endregion VARIABLES

        #region METHODS
        public static List<ScreenGraphic> ScreenGraphics {  get { return _screenGraphics; } set { _screenGraphics = value; } }
        public static Dictionary<string, Texture2D> Textures2D { get { return _textures2D; } set { _textures2D = value; } }   
        public static Dictionary<string, SpriteFont> Fonts { get { return _fonts; } set { _fonts = value; } }
        public static Dictionary<string, SpriteAtlasHandler> SpriteAtlasHandlers { get { return _spriteAtlasHandlers; } set { _spriteAtlasHandlers = value; } }

        /// <summary>
        /// Null means no camera. Only Set2DCamera sets it, and nothing in this class clears it.
        /// </summary>
        private static Point? camera2D = null;
        public static Point? Camera2D { get { return camera2D; } }

        /// <summary>
        /// Public method that adds a ScreenGraphic object to the ScreenGraphics collection in a specified position.
        /// </summary>
        /// <param name="graphic">graphic is of the type ScreenGraphic</param>
        /// <param name="position">position is of the type int</param>
        /// <returns>
        /// Returns the amount of ScreenGraphics in the ScreenGraphics collection.
        /// </returns>
        public static int AddScreenGraphics(ScreenGraphic graphic, int position)
        {
            if(ScreenGraphics == null)
            {
                ScreenGraphics = new System.Collections.Generic.List<ScreenGraphic>();
            }
            // position must be between 0 and Count, otherwise Insert throws.
            ScreenGraphics.Insert(position, graphic);

            return ScreenGraphics.Count();
        }

        /// <summary>
        /// Public method that allows you to add ScreenGraphics to the very end of the ScreenGraphics collection.
        /// </summary>
        /// <param name="graphic">graphic is of the type ScreenGraphic</param>
        /// <returns>
        /// Returns the amount of ScreenGraphics in the ScreenGraphics collection.
        /// </returns>
        public static int AddScreenGraphics(ScreenGraphic graphic)
        {
            if (ScreenGraphics == null)
            {
                ScreenGraphics = new List<ScreenGraphic>();
            }
            ScreenGraphics.Add(graphic);

            return ScreenGraphics.Count();
        }

        /// <summary>
        /// Public method that allows you to add ScreenGraphics to the very end of the ScreenGraphics collection.
        /// </summary>
        /// <param name="graphic">graphic is of the type ScreenGraphic</param>
        /// <returns>
        /// Returns the amount of ScreenGraphics in the ScreenGraphics collection.
        /// </returns>
        public static int AddScreenGraphics(ScreenGraphic graphic, bool allowDuplicateName)
        {
            if (ScreenGraphics == null)
            {
                ScreenGraphics = new List<ScreenGraphic>();
            }

            // The test is whether this graphic is already in the list, not whether another graphic
            // carries the same name. Returns 0 when nothing was added.
            if (allowDuplicateName || !ScreenGraphics.Contains(graphic))
            {
                ScreenGraphics.Add(graphic);

                return ScreenGraphics.Count();
            }

            return 0;
        }


        /// <summary>
        /// Public method that allows you to add ScreenGraphics to the very beggining of the ScreenGraphics collection, which makes it the background.
        /// </summary>
        /// <param name="graphic">graphic is of the type ScreenGraphic</param>
        /// <returns>
        /// Returns 0 as this method only adds it at the beginning.
        /// </returns>
        public static int AddScreenGraphicsAsBackground(ScreenGraphic graphic)
        {
            if (ScreenGraphics == null)
            {
                ScreenGraphics = new List<ScreenGraphic>();
            }

            // Index 0 is drawn first, so every other graphic is drawn over it.
            ScreenGraphics.Insert(0, graphic);

            return 0;
        }

        /// <summary>
        /// Public method that adds a range of ScreenGraphics object to the end of the ScreenGraphics collection.
        /// </summary>
        /// <param name="graphics">graphics is a list of ScreenGraphics</param>
        /// <returns>
        /// Returns a list of integers representing the amount of total ScreenGraphics every time a ScreenGraphic is added.
        /// </returns>
        public static List<int> AddScreenGraphics(List<ScreenGraphic> graphics)
        {
            if(ScreenGraphics == null)
            {
                ScreenGraphics = new List<ScreenGraphic>();
            }

            List<int> positions = new List<int>();

            foreach(ScreenGraphic g in graphics)
            {
                // Each entry is the list count right after that graphic was added.
                positions.Add(AddScreenGraphics(g));
            }

            return positions;
        }

        /// <summary>
        /// Public method that adds all GameSprites from a GamePlayer object to the ScreenGraphics collection.
        /// </summary>
        /// <param name="player">player is of type GamePlayer</param>
        public static void AddScreenGraphics(GameObjects.GamePlayers.GamePlayer player)
        {
            if (ScreenGraphics == null)
            {
                ScreenGraphics = new List<ScreenGraphic>();
            }

            foreach(GameSprite gs in player.PlayerGameSprite.Sprites)
            {
                ScreenGraphics.Add(gs);
            }
        }

        /// <summary>
        /// Public method to modify the color of a ScreenGraphic existing in the ScreenGraphics collection.
        /// </summary>
        /// <param name="graphicName">graphicName is of type string as it must reference a ScreenGraphic object in the ScreenGraphics collection.</param>
        /// <param name="color">color is a Color object that represents the colour you wish to change to.</param>
        public static void ModifyScreenGraphicColour(string graphicName, Color color)
        {
            ScreenGraphic tempGraphic = null;
            // the graphic of exactly that name, where there is one, before any whose name holds it (the "RED" box, not "DARK RED")
            int exactName = ScreenGraphics.FindIndex(graphic => graphic != null && graphic.GraphicName == graphicName);
            // With no exact match the search starts at 0 and takes the first graphic whose name
            // contains graphicName.
            for (int i = Math.Max(exactName, 0); i < ScreenGraphics.Count(); i++)
            {
                tempGraphic = ScreenGraphics[i];
                if (ScreenGraphics[i] != null && ScreenGraphics[i].GraphicName != null && ScreenGraphics[i].GraphicName.Contains(graphicName) && tempGraphic.GraphicType == ScreenGraphics[i].GraphicType)
                {
                    // Only a Sprite or Text match is recoloured and ends the search. Matches of
                    // other types are passed over.
                    switch (tempGraphic.GraphicType)
                    {
                        case ScreenGraphicType.Sprite:
                            {
                                ((GameSprite)ScreenGraphics[i]).Colour = color;
                            }
                            return;
                        case ScreenGraphicType.Text:
                            {
                                ((GameText)ScreenGraphics[i]).TextColour = color;
                            }
                            return;
                    }// switch (tempGraphic)
                }//if(ScreenGraphics[i].GraphicName == graphicName)
            }
        }

        /// <summary>
        /// Public method to modify a ScreenGraphic existing in the ScreenGraphics collection.
        /// </summary>
        /// <param name="graphicName">graphicName is of type string as it must reference a ScreenGraphic object in the ScreenGraphics collection.</param>
        /// <param name="graphic">graphic is a ScreenGraphic object that you want to replace the ScreenGraphic you specified as graphicName</param>
        public static void ModifyScreenGraphic(string graphicName, ScreenGraphic graphic)
        {
            ModifyScreenGraphic(graphicName, graphic, false);
        }

        /// <summary>
        /// Public method to modify a ScreenGraphic existing in the ScreenGraphics collection.
        /// </summary>
        /// <param name="graphicName">graphicName is of type string as it must reference a ScreenGraphic object in the ScreenGraphics collection.</param>
        /// <param name="graphic">graphic is a ScreenGraphic object that you want to replace the ScreenGraphic you specified as graphicName</param>
        public static void ModifyScreenGraphic(string graphicName, ScreenGraphic graphic, bool withPosition)
        {
            if (ScreenGraphics != null)
            {
                for (int i = 0; i < ScreenGraphics.Count(); i++)
                {
                    // Only the first graphic whose name contains graphicName and whose type equals
                    // that of graphic is used. The method returns after it even when the type is
                    // not Sprite and nothing was copied.
                    if (ScreenGraphics[i] != null && ScreenGraphics[i].GraphicName != null && ScreenGraphics[i].GraphicName.Contains(graphicName) && graphic.GraphicType == ScreenGraphics[i].GraphicType)
                    {
                        switch (graphic.GraphicType)
                        {
                            case ScreenGraphicType.Sprite:
                                {
                                    ((GameSprite)ScreenGraphics[i]).ModifySpriteTexture(((GameSprite)graphic).Texture);
                                    ((GameSprite)ScreenGraphics[i]).ModifySpriteSize(((GameSprite)graphic).Position.Width, ((GameSprite)graphic).Position.Height, false);
                                    ((GameSprite)ScreenGraphics[i]).ModifySourcePosition(((GameSprite)graphic).SourcePosition);
                                    // Without withPosition the target keeps its place and takes
                                    // only texture, size and source rectangle.
                                    if (withPosition)
                                    {
                                        ((GameSprite)ScreenGraphics[i]).Position = new Rectangle(((GameSprite)graphic).Position.X, ((GameSprite)graphic).Position.Y, ((GameSprite)graphic).Position.Width, ((GameSprite)graphic).Position.Height);
                                    }
                                }
                                break;
                        }// switch (graphic)
                        return;
                    }//if(ScreenGraphics[i].GraphicName == graphicName)
                }
            }
        }

        /// <summary>
        /// Public method to remove all ScreenGraphics that have a specific name or part of a name.
        /// </summary>
        /// <param name="graphicName">graphicName is of type string and it one or more ScreenGraphic in the ScreenGraphic collection.</param>
        public static void RemoveScreenGraphicsContainingString(string graphicName)
        {
            if (graphicName != null)
            {
                for (int i = 0; i < ScreenGraphics.Count; i++)
                {
                    if (ScreenGraphics[i] != null && ScreenGraphics[i].GraphicName != null && ScreenGraphics[i].GraphicName.Contains(graphicName))
                    {
                        // Removing shifts the later entries down, so i = -1 restarts the scan at 0
                        // after every removal and no match is skipped.
                        ScreenGraphics.Remove(ScreenGraphics[i]);
                        i = -1;
                    }
                }
            }
        }

        public static GameSprite GetGameSprite(string graphicName)
        {
            if (graphicName != null)
            {
                for (int i = 0; i < ScreenGraphics.Count; i++)
                {
                    if (ScreenGraphics[i] != null && ScreenGraphics[i].GraphicName != null && ScreenGraphics[i].GraphicName.Contains(graphicName) && ScreenGraphics[i].GraphicType == ScreenGraphicType.Sprite)
                    {
                        return (GameSprite)(ScreenGraphics[i]);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Public method to remove a specific ScreenGraphic by name or part of a name containing which ScreenGraphic(s) to be removed from the ScreenGraphics collection.
        /// </summary>
        /// <param name="graphicName">graphicName is of type string and it must reference a ScreenGraphic in the ScreenGraphic collection.</param>
        public static void RemoveScreenGraphics(string graphicName)
        {
            if (graphicName != null)
            {
                // Only the first match is removed, and the method returns at once, so the cached
                // count is never used after the list shrinks.
                int cnt = ScreenGraphics.Count();
                for (int i = 0; i < cnt; i++)
                {
                    if (ScreenGraphics[i] != null && ScreenGraphics[i].GraphicName != null && ScreenGraphics[i].GraphicName.Contains(graphicName))
                    {
                        ScreenGraphics.Remove(ScreenGraphics[i]);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Public method to get the position of a ScreenGraphic by its name or by part of its name.
        /// </summary>
        /// <param name="graphicName">graphicName is of type string and it represents the ScreenGraphic's position in the ScreenGraphics collection</param>
        /// <returns>
        /// Returns an int representing the position of a ScreenGraphic by its name or by part of its name in the ScreenGraphics collection.
        /// </returns>
        public static int GetScreenGraphicsPositionInBatch(string graphicName)
        {
            if (graphicName != null)
            {
                // Returns the first index whose name contains graphicName, or -1 when none does or
                // graphicName is null.
                int cnt = ScreenGraphics.Count();
                for (int i = 0; i < cnt; i++)
                {
                    if (ScreenGraphics[i] != null && ScreenGraphics[i].GraphicName != null && ScreenGraphics[i].GraphicName.Contains(graphicName))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Public method to get the position of a ScreenGraphic by its name or by part of its name.
        /// </summary>
        /// <param name="graphic">graphic is of type ScreenGraphic and it represents the ScreenGraphic's position in the ScreenGraphics collection</param>
        /// <returns>
        /// Returns an int representing the position of a ScreenGraphic by its name or by part of its name in the ScreenGraphics collection.
        /// </returns>
        public static int GetScreenGraphicsPositionInBatch(ScreenGraphic graphic)
        {
            if (ScreenGraphics.Contains(graphic))
            {
                return ScreenGraphics.IndexOf(graphic);
            }
            return -1;
        }

        /// <summary>
        /// Public method to remove a ScreenGraphic from the ScreenGraphics collection.
        /// </summary>
        /// <param name="graphic">
        /// graphic is of type ScreenGraphic and it must reference a ScreenGraphic in the ScreenGraphic collection.
        /// </param>
        public static void RemoveScreenGraphics(ScreenGraphic graphic)
        {
            if (ScreenGraphics != null && ScreenGraphics.Contains(graphic))
            {
                ScreenGraphics.Remove(graphic);
            }
        }

        /// <summary>
        /// Public method to remove a ScreenGraphic from the ScreenGraphics collection.
        /// </summary>
        /// <param name="graphicPos">graphicPos is of type int and represents the graphic position you want to remove</param>
        public static void RemoveScreenGraphics(int graphicPos)
        {
            // graphicPos must be a valid index, otherwise RemoveAt throws.
            ScreenGraphics.RemoveAt(graphicPos);
        }

        /// <summary>
        /// Public method to clear all ScreenGraphics from the ScreenGraphics collection.
        /// </summary>
        public static void ClearScreenGraphics()
        {
            // Replaces the list rather than emptying it, so a list obtained earlier through
            // ScreenGraphics keeps its items.
            ScreenGraphics = new List<ScreenGraphic>();
        }

        public static void Set2DCamera(int x, int y)
        {
            camera2D = new Point(x, y);
        }

        public static Point? Get2DCamera()
        {
            return camera2D;
        }

        public static Rectangle DefinePositionOnCamera(Rectangle initialRectangle)
        {
            // Subtracts the camera offset, so camera (100, 50) moves a rectangle at (300, 200) to
            // (200, 150). DrawSpriteBatch then translates by +(100, 50), so FixedPosition graphics
            // land back at (300, 200) on screen while all others shift by the camera.
            if (Camera2D.HasValue)
            {
                return new Rectangle(initialRectangle.X - Camera2D.Value.X, initialRectangle.Y - Camera2D.Value.Y, initialRectangle.Width, initialRectangle.Height);
            }
            return initialRectangle;
        }

        public static Vector2 DefinePositionOnCamera(Vector2 initialVector2)
        {
            if (Camera2D.HasValue)
            {
                return new Vector2(initialVector2.X - Camera2D.Value.X, initialVector2.Y - Camera2D.Value.Y);
            }
            return initialVector2;
        }

        public static Rectangle GetCameraViewArea()
        {
            if (Camera2D.HasValue)
            {
                // The visible area in world terms. Camera (100, 50) gives (-100, -50, WindowWidth,
                // WindowHeight).
                return new Rectangle(0 - Camera2D.Value.X, 0 - Camera2D.Value.Y, SharedValues.WindowWidth, SharedValues.WindowHeight);
            }
            return new Rectangle(0, 0, SharedValues.WindowWidth, SharedValues.WindowHeight);
        }

        /// <summary>
        /// Public method that iterates the ScreenGraphics collection and calls the Draw method for either GameSprite or GameText.
        /// </summary>
        public static void DrawSpriteBatch()
        {

            if(GameGraphicDevice.GraphicsDevice != null)
            {
                // Cleared before Begin so each frame starts from ClearColor.
                GameGraphicDevice.GraphicsDevice.Clear(GameGraphicDevice.ClearColor);
            }

            if (SharedValues.SpriteBatch != null)
            {
                if (Camera2D.HasValue)
                {
                    // spriteBatchDrawMode must be BLUR or BLOCKY. Any other value leaves Begin
                    // uncalled, and End below then throws.
                    switch (SharedValues.spriteBatchDrawMode)
                    {
                        case SpriteBatchDrawMode.BLUR:
                            {
                                // Deferred keeps draws in call order, which is why list order
                                // decides what ends up on top.
                                SharedValues.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, Matrix.CreateTranslation(Camera2D.Value.X, Camera2D.Value.Y, 0));
                            }
                            break;
                        case SpriteBatchDrawMode.BLOCKY:
                            {
                                // PointClamp samples the nearest texel, giving hard pixel edges.
                                // BLUR passes null, which SpriteBatch takes as LinearClamp.
                                SharedValues.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp, null, null, null, Matrix.CreateTranslation(Camera2D.Value.X, Camera2D.Value.Y, 0));
                            }
                            break;
                    }
                }
                else
                {
                    switch (SharedValues.spriteBatchDrawMode)
                    {
                        case SpriteBatchDrawMode.BLUR:
                            {
                                SharedValues.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
                            }
                            break;
                        case SpriteBatchDrawMode.BLOCKY:
                            {
                                SharedValues.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp);
                            }
                            break;
                    }
                }

                //clean nulls
                if (ScreenGraphics != null)
                {
                        // Removes null entries before drawing. The foreach below must not see the
                        // list change, or its enumerator throws, so nothing called while drawing
                        // may add or remove graphics.
                        for (int i = 0; i < ScreenGraphics.Count; i++)
                        {
                            if (ScreenGraphics[i] == null)
                            {
                                ScreenGraphics.RemoveAt(i);
                            }
                        }

                        //loop and draw
                        foreach (ScreenGraphic g in ScreenGraphics)
                        {
                            if (g != null)
                            {
                                switch (g.GraphicType)
                                {
                                    case ScreenGraphicType.Sprite:
                                        {
                                            // A sprite without a texture is not drawn, but its
                                            // bounding box still is.
                                            if (((GameSprite)g).Texture != null)
                                            {
                                                // A null source rectangle draws the whole texture.
                                                if (((GameSprite)g).SourcePosition != null)
                                                {
                                                    // FixedPosition sprites go through
                                                    // DefinePositionOnCamera, which undoes the camera
                                                    // translation, so they keep their screen place.
                                                    if (((GameSprite)g).FixedPosition)
                                                    {
                                                        // Rotated sprites use PositionWithRotation and
                                                        // RotationOrigin, and unrotated ones use the plain
                                                        // rectangle overload.
                                                        if (((GameSprite)g).Rotation != 0)
                                                        {
                                                            SharedValues.SpriteBatch.Draw(((GameSprite)g).Texture, DefinePositionOnCamera(((GameSprite)g).PositionWithRotation), ((GameSprite)g).SourcePosition, ((GameSprite)g).Colour, ((GameSprite)g).Rotation, ((GameSprite)g).RotationOrigin, SpriteEffects.None, 0);
                                                        }
                                                        else
                                                        {
                                                            SharedValues.SpriteBatch.Draw(((GameSprite)g).Texture, DefinePositionOnCamera(((GameSprite)g).Position), ((GameSprite)g).SourcePosition, ((GameSprite)g).Colour);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (((GameSprite)g).Rotation != 0)
                                                        {
                                                            SharedValues.SpriteBatch.Draw(((GameSprite)g).Texture, ((GameSprite)g).PositionWithRotation, ((GameSprite)g).SourcePosition, ((GameSprite)g).Colour, ((GameSprite)g).Rotation, ((GameSprite)g).RotationOrigin, SpriteEffects.None, 0);
                                                        }
                                                        else
                                                        {
                                                            SharedValues.SpriteBatch.Draw(((GameSprite)g).Texture, ((GameSprite)g).Position, ((GameSprite)g).SourcePosition, ((GameSprite)g).Colour);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if (((GameSprite)g).FixedPosition)
                                                    {
                                                        if (((GameSprite)g).Rotation != 0)
                                                        {
                                                            SharedValues.SpriteBatch.Draw(((GameSprite)g).Texture, DefinePositionOnCamera(((GameSprite)g).PositionWithRotation), null, ((GameSprite)g).Colour, ((GameSprite)g).Rotation, ((GameSprite)g).RotationOrigin, SpriteEffects.None, 0);
                                                        }
                                                        else
                                                        {
                                                            SharedValues.SpriteBatch.Draw(((GameSprite)g).Texture, DefinePositionOnCamera(((GameSprite)g).Position), ((GameSprite)g).Colour);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (((GameSprite)g).Rotation != 0)
                                                        {
                                                            SharedValues.SpriteBatch.Draw(((GameSprite)g).Texture, ((GameSprite)g).PositionWithRotation, null, ((GameSprite)g).Colour, ((GameSprite)g).Rotation, ((GameSprite)g).RotationOrigin, SpriteEffects.None, 0);
                                                        }
                                                        else
                                                        {
                                                            SharedValues.SpriteBatch.Draw(((GameSprite)g).Texture, ((GameSprite)g).Position, ((GameSprite)g).Colour);
                                                        }
                                                    }
                                                }
                                            }
                                            if (((GameSprite)g).BoundingBox == true)
                                            {
                                                Primitives2D.DrawRectangle(((GameSprite)g).GetBoundingRectangle(), Color.Red, 3);
                                            }
                                        }
                                        break;
                                    case ScreenGraphicType.Text:
                                        {
                                            GameText gt = (GameText)g;
                                            // Reading TextFont throws when no font in TextFonts
                                            // covers the text. Only a null font or null value
                                            // reaches the warning.
                                            if (gt.Value != null && gt.TextFont != null)
                                            {
                                                SharedValues.SpriteBatch.DrawString(gt.TextFont, gt.Value.ToString(), gt.FixedPosition ? DefinePositionOnCamera(gt.TextPosition) : gt.TextPosition, gt.TextColour, gt.Rotation, gt.Origin, gt.Scale, gt.Effects, gt.LayerDepth);
                                            }
                                            else
                                            {
                                                System.Console.WriteLine("Warning Null TextFont Detected");
                                            }
                                        }
                                        break;
                                    case ScreenGraphicType.LineSprite:
                                        {
                                            GameLineSprite ls = (GameLineSprite)g;
                                            Primitives2D.DrawLine(ls.LineStartPosition, ls.LineEndPosition, ls.Colour, ls.Thickness);
                                        }
                                        break;
                                    case ScreenGraphicType.BoxSprite:
                                        {
                                            GameBoxSprite bs = (GameBoxSprite)g;
                                            Primitives2D.DrawRectangle(bs.BoxRectangle, bs.Colour, bs.Thickness);
                                        }
                                        break;
                                    case ScreenGraphicType.FilledBoxSprite:
                                        {
                                            GameFilledBoxSprite fbs = (GameFilledBoxSprite)g;
                                            Primitives2D.DrawRectangle(fbs.BoxRectangle, fbs.Colour, fbs.Thickness);
                                            // The fill covers the outline just drawn, both in the
                                            // same colour.
                                            Primitives2D.FillRectangle(fbs.BoxRectangle, fbs.Colour);
                                            if (fbs.BoundingBox == true)
                                            {
                                                Primitives2D.DrawRectangle(fbs.GetBoundingRectangle(), Color.Red, 3);
                                            }
                                        }
                                        break;
                                }//switch (g.GraphicType)
                            }//if (g != null)
                        }//foreach (ScreenGraphic g in ScreenGraphics)
                }//if (ScreenGraphics != null)
                SharedValues.SpriteBatch.End();
                // SpriteBatch leaves DepthStencilState.None on the device. Resetting it restores
                // depth testing for anything drawn afterwards.
                GameGraphicDevice.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            }//if (SharedValues.SpriteBatch != null)
        }//DrawSpriteBatch()

        /// <summary>
        /// Sorts only the sprites, by GetPositionZ ascending, within the slots sprites already
        /// occupy, and other graphics keep their indexes. Slots [sprite z3, text, sprite z1] become
        /// [sprite z1, text, sprite z3], so the lower Z is drawn underneath.
        /// </summary>
        public static void OrderGameSpritesByZ()
        {
            bool swapped = true;

            List<int> genericPositions = new List<int>();

            for(int i = 0; i < ScreenGraphics.Count(); i++)
            {
                if(ScreenGraphics[i] != null && ScreenGraphics[i].GraphicType == ScreenGraphicType.Sprite)
                {
                    genericPositions.Add(i);
                }
            }

            // Passes repeat until one makes no swap. Equal Z values are never swapped, so their
            // order is kept.
            while(swapped)
            {
                swapped = false;
                for(int i = 0; i < genericPositions.Count()-1; i++)
                {
                    if( ((GameSprite)ScreenGraphics[genericPositions[i]]).GetPositionZ() > ((GameSprite)ScreenGraphics[genericPositions[i+1]]).GetPositionZ())
                    {
                        ScreenGraphic temp = ScreenGraphics[genericPositions[i]];
                        ScreenGraphics[genericPositions[i]] = ScreenGraphics[genericPositions[i+1]];
                        ScreenGraphics[genericPositions[i+1]] = temp;
                        swapped = true;
                    }
                }
            }
        }

        /// <summary>
        /// Finds the first name-and-type match for each sprite, and a graphic matching both names
        /// counts only for gs1. If gs1 sits before gs2, they are swapped and false is returned.
        /// True means gs1 was already after gs2 or one of them was not found.
        /// </summary>
        public static bool CheckSpritesInOrder(GameSprite gs1, GameSprite gs2)
        {
            int pos1 = -1;
            int pos2 = -1;
            int cnt = ScreenGraphics.Count();
            for(int i = 0; (pos1 == -1 || pos2 == -1) && i < cnt; i++)
            {
                if(ScreenGraphics[i] != null && ScreenGraphics[i].GraphicName != null && ScreenGraphics[i].GraphicName.Contains(gs1.GraphicName) && gs1.GraphicType == ScreenGraphics[i].GraphicType)
                {
                    pos1 = i;
                }
                else if(ScreenGraphics[i] != null && ScreenGraphics[i].GraphicName != null && ScreenGraphics[i].GraphicName.Contains(gs2.GraphicName) && gs2.GraphicType == ScreenGraphics[i].GraphicType)
                {
                    pos2 = i;
                }
            }
            if(pos1 != -1 && pos1 < pos2)
            {
                SwapSpritesPosition(pos1, gs1, pos2, gs2);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A sprite that is not found leaves its position at -1, and then nothing is swapped.
        /// </summary>
        public static void SwapSpritesPosition(GameSprite gs1, GameSprite gs2)
        {
            int pos1 = -1;
            int pos2 = -1;
            int cnt = ScreenGraphics.Count();
            for(int i = 0; (pos1 == -1 || pos2 == -1) && i < cnt; i++)
            {
                if(ScreenGraphics[i] != null && ScreenGraphics[i].GraphicName != null && ScreenGraphics[i].GraphicName.Contains(gs1.GraphicName) && gs1.GraphicType == ScreenGraphics[i].GraphicType)
                {
                    pos1 = i;
                }
                else if(ScreenGraphics[i] != null && ScreenGraphics[i].GraphicName != null && ScreenGraphics[i].GraphicName.Contains(gs2.GraphicName) && gs2.GraphicType == ScreenGraphics[i].GraphicType)
                {
                    pos2 = i;
                }
            }
            SwapSpritesPosition(pos1, gs1, pos2, gs2);
        }

        /// <summary>
        /// Writes gs2 at pos1 and gs1 at pos2, the instances passed in rather than the entries
        /// already there. Each RemoveAt is followed by Insert at the same index, so the count and
        /// all other indexes stay the same.
        /// </summary>
        public static void SwapSpritesPosition(int pos1, GameSprite gs1, int pos2,  GameSprite gs2)
        {
            if(pos1 != -1 && pos2 != -1)
            {
                ScreenGraphics.RemoveAt(pos1);
                ScreenGraphics.Insert(pos1, gs2);
                ScreenGraphics.RemoveAt(pos2);
                ScreenGraphics.Insert(pos2, gs1);
            }
        }

        /// <summary>
        /// Public method that checks intersecting pixels between two GameSprites.
        /// </summary>
        /// <param name="gs1"> gs1 is of type GameSprite</param>
        /// <param name="gs2"> gs2 is of type GameSprite</param>
        /// <returns>
        /// It returns true if the pixels have an intersection of any amount, or false if not. Also uses GetColorDataArray in GameSprite to get the corresponding ColorArrays for both GameSprites.
        /// </returns>
        public static bool CheckCollisionSprites(GameSprite gs1, int? PixelFromBot1, GameSprite gs2, int? PixelFromBot2)
        {
            Color[] gs1DataTexture;
            Color[] gs2DataTexture;

            // Each colour array is read row by row with its sprite's Position.Width. It must hold
            // Position.Width * Position.Height entries, otherwise indexes fall outside the array
            // or on the wrong pixels.
            gs1DataTexture = gs1.GetColorDataArray;
            gs2DataTexture = gs2.GetColorDataArray;

            Rectangle gs1Rect = new Rectangle(gs1.Position.X, gs1.Position.Y, gs1.Position.Width, gs1.Position.Height);
            Rectangle gs2Rect = new Rectangle(gs2.Position.X, gs2.Position.Y, gs2.Position.Width, gs2.Position.Height);

            // With only PixelFromBot1, A's bottom rows are limited. With both, the bottom-gap
            // check runs with FullSpriteCheck true. PixelFromBot2 alone is ignored, and the whole
            // overlap is checked.
            if (PixelFromBot1 != null && PixelFromBot2 == null)
            {
                return CheckIntersectPixels(gs1Rect, gs1DataTexture, gs2Rect, gs2DataTexture, (int)PixelFromBot1);
            }
            else if (PixelFromBot1 != null && PixelFromBot2 != null)
            {
                return CheckIntersectPixels(gs1Rect, gs1DataTexture, gs2Rect, gs2DataTexture, (int)PixelFromBot1, (int)PixelFromBot2, true);
            }
            else
            {
                return CheckIntersectPixels(gs1Rect, gs1DataTexture, gs2Rect, gs2DataTexture);
            }
        }


        /// <summary>
        /// Scans the overlap of both rectangles for a pixel that is solid in both. A (0, 0, 10, 10)
        /// and B (5, 3, 10, 10) overlap from x 5 to 10 and y 3 to 10, with A offsets (5, 3) and B
        /// offsets (0, 0), so the first pixels compared are A[5 + 10 * 3] and B[0].
        /// </summary>
        public static bool CheckIntersectPixels(Rectangle rectangleA, Color[] dataA, Rectangle rectangleB, Color[] dataB)
        {
            //Create variables donating to how much has to move depending on the amount off on the X and Y.
            int rec1XOffSet = 0;
            int rec2XOffSet = 0;
            int rec1YOffSet = 0;
            int rec2YOffSet = 0;

            int yBottomRectangle;
            int yTopRectangle;
            int xRightRectangle;
            int xLeftRectangle;

            //Define which rectangles full-height and which is off by how much on the Y.
            if (rectangleA.Top < rectangleB.Top)
            {
                yTopRectangle = rectangleB.Top;
                rec1YOffSet = yTopRectangle - rectangleA.Top;
            }
            else
            {
                yTopRectangle = rectangleA.Top;
                rec2YOffSet = yTopRectangle - rectangleB.Top;
            }

            //Define which rectangles full-height and which is off by how much on the Y.
            if (rectangleA.Bottom < rectangleB.Bottom)
            {
                yBottomRectangle = rectangleA.Bottom;
            }
            else
            {
                yBottomRectangle = rectangleB.Bottom;
            }

            //Define which rectangles full-width and which is off by how much on the X.
            if (rectangleA.Left < rectangleB.Left)
            {
                xLeftRectangle = rectangleB.Left;
                rec1XOffSet = xLeftRectangle - rectangleA.Left;
            }
            else
            {
                xLeftRectangle = rectangleA.Left;
                rec2XOffSet = xLeftRectangle - rectangleB.Left;
            }

            //Define which rectangles full-width and which is off by how much on the X.
            if (rectangleA.Right < rectangleB.Right)
            {
                xRightRectangle = rectangleA.Right;
            }
            else
            {
                xRightRectangle = rectangleB.Right;
            }


            //catch a positive scenario
            //check if the offset is greater than the actual rectangle, if this is the case than we cannot collide at all because the offset takes the rectangle out of collision bounds...
            if (rec1XOffSet <= rectangleA.Width && rec1YOffSet <= rectangleA.Height && rec2XOffSet <= rectangleB.Width && rec2YOffSet <= rectangleB.Height)
            {
                // Rectangles that do not overlap end with false: either an offset exceeds its
                // rectangle, or the loop bounds give no rows or columns.
                if (rec1XOffSet >= 0 && rec1YOffSet >= 0 && rec2XOffSet >= 0 && rec2YOffSet >= 0)
                {
                    //Loop over the rows. (Pixels from top to bottom).
                    int aY = 0;
                    for (int y = yTopRectangle; y < yBottomRectangle; y++)
                    {
                        //Loop over the columns. (Pixels from left to right).
                        int aX = 0;
                        for (int x = xLeftRectangle; x < xRightRectangle; x++)
                        {
                            // Any alpha above 0 counts as solid, even for nearly transparent
                            // pixels.
                            Color dataAColor = dataA[(rec1XOffSet + aX) + ((rectangleA.Width) * (rec1YOffSet + aY))];
                            Color dataBColor = dataB[(rec2XOffSet + aX) + ((rectangleB.Width) * (rec2YOffSet + aY))];

                            //Check if both pixels are not completely transparent. (Greater than 0).
                            if (dataAColor.A > 0 && dataBColor.A > 0)
                            {
                                //Pixel match!
                                return true;
                            }
                            aX = aX + 1;
                        }
                        aY = aY + 1;
                    }
                }
            }

            //If no pixels intersect, the rectangles do not collide.
            return false;
        }

        /// <summary>
        /// Like the plain check, but scans the overlap bottom to top. Rows are counted from the
        /// overlap's bottom, not A's. The lowest hit decides: true if it lies in rows 0 to
        /// MaxFromBottomA, false if higher. With MaxFromBottomA 2, only the bottom three rows can
        /// collide.
        /// </summary>
        public static bool CheckIntersectPixels(Rectangle rectangleA, Color[] dataA, Rectangle rectangleB, Color[] dataB, int MaxFromBottomA)
        {
            //Create variables donating to how much has to move depending on the amount off on the X and Y.
            int rec1XOffSet = 0;
            int rec2XOffSet = 0;
            int rec1YOffSet = 0;
            int rec2YOffSet = 0;

            int yBottomRectangle;
            int yTopRectangle;
            int xRightRectangle;
            int xLeftRectangle;

            int pxCounter = 0;

            //Define which rectangles full-height and which is off by how much on the Y.
            if (rectangleA.Top < rectangleB.Top)
            {
                yTopRectangle = rectangleB.Top;
                rec1YOffSet = yTopRectangle - rectangleA.Top;
            }
            else
            {
                yTopRectangle = rectangleA.Top;
                rec2YOffSet = yTopRectangle - rectangleB.Top;
            }

            //Define which rectangles full-height and which is off by how much on the Y.
            if (rectangleA.Bottom < rectangleB.Bottom)
            {
                yBottomRectangle = rectangleA.Bottom;
            }
            else
            {
                yBottomRectangle = rectangleB.Bottom;
            }

            //Define which rectangles full-width and which is off by how much on the X.
            if (rectangleA.Left < rectangleB.Left)
            {
                xLeftRectangle = rectangleB.Left;
                rec1XOffSet = xLeftRectangle - rectangleA.Left;
            }
            else
            {
                xLeftRectangle = rectangleA.Left;
                rec2XOffSet = xLeftRectangle - rectangleB.Left;
            }

            //Define which rectangles full-width and which is off by how much on the X.
            if (rectangleA.Right < rectangleB.Right)
            {
                xRightRectangle = rectangleA.Right;
            }
            else
            {
                xRightRectangle = rectangleB.Right;
            }


            //catch a positive scenario
            //check if the offset is greater than the actual rectangle, if this is the case than we cannot collide at all because the offset takes the rectangle out of collision bounds...
            if (rec1XOffSet <= rectangleA.Width && rec1YOffSet <= rectangleA.Height && rec2XOffSet <= rectangleB.Width && rec2YOffSet <= rectangleB.Height)
            {
                if (rec1XOffSet >= 0 && rec1YOffSet >= 0 && rec2XOffSet >= 0 && rec2YOffSet >= 0)
                {
                    //Loop over the rows. (Pixels from bottom to top).
                    int aY = yBottomRectangle - yTopRectangle - 1;
                    // aY starts at the last overlap row and counts down. y only sets the number of
                    // rows, which is yBottom - yTop.
                    for (int y = yBottomRectangle; y > yTopRectangle; y--)
                    {
                        //Loop over the columns. (Pixels from left to right).
                        int aX = 0;
                        for (int x = xLeftRectangle; x < xRightRectangle; x++)
                        {
                            //DataA is based on the size of the Rectangle A
                            Color dataAColor = dataA[(rec1XOffSet + aX) + ((rectangleA.Width) * (rec1YOffSet + aY))];
                            //DataB is based on the size of the Rectangle B
                            Color dataBColor = dataB[(rec2XOffSet + aX) + ((rectangleB.Width) * (rec2YOffSet + aY))];

                            //Check if both pixels are not completely transparent. (Greater than 0).
                            if (dataAColor.A > 0 && dataBColor.A > 0)
                            {
                                //Pixel match!
                                if (pxCounter > MaxFromBottomA)
                                {
                                    return false;
                                }
                                else
                                {
                                    return true;
                                }
                            }
                            aX = aX + 1;
                        }
                        pxCounter = pxCounter + 1;
                        aY = aY - 1;
                    }
                }
            }

            //If no pixels intersect, the rectangles do not collide.
            return false;
        }

        /// <summary>
        /// Public method that checks intersecting non-transparent pixels within two Images.
        /// </summary>
        /// <param name="rectangleA">rectangleA is of type Rectangle.</param>
        /// <param name="dataA">dataA is of type Color Array.</param>
        /// <param name="rectangleB">rectangleB is of type Rectangle.</param>
        /// <param name="dataB">dataB is of type Color Array.</param>
        /// <param name="MaxFromBottomA">MaxFromBottomA is of type int donating how far from the bottom of box A you want to perform the pixel perfect collision.</param>
        /// <param name="MaxFromBottomB">MaxFromBottomB is of type int donating how far from the bottom of box B you want to perform the pixel perfect collision.</param>
        /// <returns>
        /// True if the pixels have an intersect, false otherwise.
        /// </returns>
        public static bool CheckIntersectPixels(Rectangle rectangleA, Color[] dataA, Rectangle rectangleB, Color[] dataB, int MaxFromBottomA, int MaxFromBottomB, bool FullSpriteCheck)
        {
            //Create variables donating to how much has to move depending on the amount off on the X and Y.
            int rec1XOffSet = 0;
            int rec2XOffSet = 0;
            int rec1YOffSet = 0;
            int rec2YOffSet = 0;

            int yBottomRectangle;
            int yTopRectangle;
            int xRightRectangle;
            int xLeftRectangle;

            int aPxCounter = 0;
            int aMaxPx = MaxFromBottomA;
            int bPxCounter = 0;
            int bMaxPx = MaxFromBottomB;

            //Define which rectangles full-height and which is off by how much on the Y.
            if (rectangleA.Top < rectangleB.Top)
            {
                yTopRectangle = rectangleB.Top;
                rec1YOffSet = yTopRectangle - rectangleA.Top;
            }
            else
            {
                yTopRectangle = rectangleA.Top;
                rec2YOffSet = yTopRectangle - rectangleB.Top;
            }

            //Define which rectangles full-height and which is off by how much on the Y.
            if (rectangleA.Bottom < rectangleB.Bottom)
            {
                // Bottoms further apart than either limit cannot collide and return false without
                // a scan. Otherwise the rectangle with the lower bottom loses the gap from its
                // budget. With A bottom 100, B bottom 104 and both limits 6, the gap is 4 and
                // bMaxPx is 6 - 4 = 2.
                if (rectangleB.Bottom - rectangleA.Bottom > MaxFromBottomB || rectangleB.Bottom - rectangleA.Bottom > MaxFromBottomA)
                {
                    return false;
                }
                yBottomRectangle = rectangleA.Bottom;
                bMaxPx = MaxFromBottomB - (rectangleB.Bottom - rectangleA.Bottom);
            }
            else
            {
                if (rectangleA.Bottom - rectangleB.Bottom > MaxFromBottomA || rectangleA.Bottom - rectangleB.Bottom > MaxFromBottomB)
                {
                    return false;
                }
                yBottomRectangle = rectangleB.Bottom;
                aMaxPx = MaxFromBottomA - (rectangleA.Bottom - rectangleB.Bottom);
            }

            //Define which rectangles full-width and which is off by how much on the X.
            if (rectangleA.Left < rectangleB.Left)
            {
                xLeftRectangle = rectangleB.Left;
                rec1XOffSet = xLeftRectangle - rectangleA.Left;
            }
            else
            {
                xLeftRectangle = rectangleA.Left;
                rec2XOffSet = xLeftRectangle - rectangleB.Left;
            }

            //Define which rectangles full-width and which is off by how much on the X.
            if (rectangleA.Right < rectangleB.Right)
            {
                xRightRectangle = rectangleA.Right;
            }
            else
            {
                xRightRectangle = rectangleB.Right;
            }


            //catch a positive scenario
            //check if the offset is greater than the actual rectangle, if this is the case than we cannot collide at all because the offset takes the rectangle out of collision bounds...
            if (rec1XOffSet <= rectangleA.Width && rec1YOffSet <= rectangleA.Height && rec2XOffSet <= rectangleB.Width && rec2YOffSet <= rectangleB.Height)
            {
                if (rec1XOffSet >= 0 && rec1YOffSet >= 0 && rec2XOffSet >= 0 && rec2YOffSet >= 0)
                {
                    //Loop over the rows. (Pixels from bottom to top).
                    int aY = yBottomRectangle - yTopRectangle - 1;
                    for (int y = yBottomRectangle; y > yTopRectangle; y--)
                    {
                        //Loop over the columns. (Pixels from left to right).
                        int aX = 0;

                        // With FullSpriteCheck the budgets are ignored and the whole overlap is
                        // scanned, so only the bottom-gap check above applies.
                        // CheckCollisionSprites always passes true.
                        if (!FullSpriteCheck)
                        {
                            // Stops once either rectangle has scanned more rows than its budget.
                            // Both counters start at 0 on the overlap's bottom row.
                            if (aPxCounter > aMaxPx || bPxCounter > bMaxPx)
                            {
                                return false;
                            }
                        }
                        
                        for (int x = xLeftRectangle; x < xRightRectangle; x++)
                        {
                            //DataA is based on the size of the Rectangle A
                            Color dataAColor = dataA[(rec1XOffSet + aX) + ((rectangleA.Width) * (rec1YOffSet + aY))];
                            
                            //DataB is based on the size of the Rectangle B
                            Color dataBColor = dataB[(rec2XOffSet + aX) + ((rectangleB.Width) * (rec2YOffSet + aY))];

                            //Check if both pixels are not completely transparent. (Greater than 0).
                            if (dataAColor.A > 0 && dataBColor.A > 0)
                            {
                                //Pixel match!
                                return true;
                            }
                            aX = aX + 1;
                        }
                        aPxCounter = aPxCounter + 1;
                        bPxCounter = bPxCounter + 1;
                        aY = aY - 1;
                    }
                }
            }
            //If no pixels intersect, the rectangles do not collide.
            return false;
        }

        /// <summary>
        /// Recolours the first sprite whose name contains gs.GraphicName. That list entry may be a
        /// different instance from gs.
        /// </summary>
        public static void SwapSpriteColor(GameSprite gs, Color colorFrom, Color colorTo)
        {
            GameSprite tempGS = null;
            for(int i = 0; i < ScreenGraphics.Count && tempGS == null; i++)
            {
                if(ScreenGraphics[i] != null && ScreenGraphics[i].GraphicType == ScreenGraphicType.Sprite && ScreenGraphics[i].GraphicName != null && ScreenGraphics[i].GraphicName.Contains(gs.GraphicName))
                {
                    tempGS = (GameSprite)ScreenGraphics[i];
                }
            }
            if(tempGS != null)
            {
                tempGS.SwapSpriteColor(colorFrom, colorTo);
            }
        }

        /// <summary>
        /// Public method to swap colors, for example, instead of swapping white to red, you could swap white to invisible or white to a second white with some transparency.
        /// </summary>
        /// <param name="spriteName">spriteName identifies the GameSprite to be modified by this method.</param>
        /// <param name="colorFrom">colorFrom is of type Color and represents the color that will change.</param>
        /// <param name="colorTo">colorTo is of type Color and represents the color that colorFrom will change to.</param>
        public static void SwapSpriteColor(string spriteName, Color colorFrom, Color colorTo)
        {
            GameSprite tempGS = null;
            // Takes the first sprite whose name contains spriteName, and nothing happens when
            // there is none.
            for (int i = 0; i < ScreenGraphics.Count && tempGS == null; i++)
            {
                if (ScreenGraphics[i].GraphicType == ScreenGraphicType.Sprite && ScreenGraphics[i].GraphicName != null && ScreenGraphics[i].GraphicName.Contains(spriteName))
                {
                    tempGS = (GameSprite)ScreenGraphics[i];
                }
            }

            if (tempGS != null)
            {
                tempGS.SwapSpriteColor(colorFrom, colorTo);
            }
        }
        #endregion METHODS
    }//class SpriteBatchActions
}//namespace GameObjects.GameGraphics
