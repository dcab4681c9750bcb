/*
 * Holds one textured sprite: its on-screen Position, an optional SourcePosition inside the
 * texture, a tint Colour and a rotation origin, plus the resizing, pixel-editing and collision
 * helpers that act on them. Collision and trimming work on pixels from GetCollisionItemFromCache.
 * That method draws the source area stretched to Position's size on a render target, reads the
 * pixels back and caches them by source rectangle, size and texture hash. Pixel editing goes the
 * other way: TexturePixelData lazily copies the whole texture into memory, the SetPixel and Swap
 * methods change that copy, and CommitPixelData writes it back and empties the collision cache.
 * The resizing methods discard the in-memory copy, so edits must be committed before a resize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using GameObjects.GameManager;
using GameObjects.GameGraphics;

namespace GameObjects.GameGraphics
{
    public class GameSprite : ScreenGraphic
    {
        /// <summary>
        /// Rendered pixel arrays reused by GetCollisionItemFromCache. The list is replaced by an
        /// empty one whenever Texture is set or pixel data is committed, because every entry was
        /// drawn from the old texture contents.
        /// </summary>
        private List<Collision2DCacheItem> collistionCache = new List<Collision2DCacheItem>();
        /// <summary>
        /// FixedHeight and FixedWidth are set to the resulting size by the incremental
        /// ModifySpriteSize and reset to 0 by the percentage overload.
        /// </summary>
        public int FixedHeight; // fixes a dimention to restrict the actual increment value as a percent
        public int FixedWidth;  // fixes a dimention to restrict the actual increment value as a percent


        // Texture Items
        private Texture2D _texture;
        private Rectangle _position;
        /// <summary>
        /// Defaults to CENTER; the RotationOrigin property turns this setting into a point in
        /// source-rectangle or texture pixels.
        /// </summary>
        public RotationOriginOption RotationOriginSetting = RotationOriginOption.CENTER; // Applies to Textures - not Atlases
        public Vector2 RotationOriginCustom = new Vector2(0, 0);

        private float _rotation;
        private Rectangle? _sourcePosition;
        private Color _colour; // This is not texture colour - it is rather applied style

        public Texture2D Texture
        {
            get { return _texture; }
            set
            {
                // Both the collision cache and the pixel copy were built from the previous
                // texture, so they are dropped here and rebuilt on next use.
                _texture = value;
                collistionCache = new List<Collision2DCacheItem>();
                texturePixelData = null;
            }
        }
        public Rectangle Position
        {
            get
            {
                return _position;
            }
            set
            {
                _position = value;
            }
        }
        public Rectangle PositionWithRotation
        {
            get
            {
                // RotationOrigin is measured in source pixels, or whole-texture pixels when
                // SourcePosition is null, so it is scaled by Position size over source size before
                // being added. E.g. a source 32 wide drawn 64 wide with origin X 16 gives factor 2
                // and an X offset of 32. The casts truncate the offsets.
                float rFactorX = Position.Width / (float)(SourcePosition.HasValue ? SourcePosition.Value.Width : Texture.Width);
                float newWidth = RotationOrigin.X * rFactorX;

                float rFactorY = Position.Height / (float)(SourcePosition.HasValue ? SourcePosition.Value.Height : Texture.Height);
                float newHeight = RotationOrigin.Y * rFactorY;


                return new Rectangle(Position.X + (int)newWidth, Position.Y + (int)newHeight, Position.Width, Position.Height);
            }
        }

        public float Rotation
        {
            get { return _rotation; }
            set { _rotation = value; }
        }
        public Rectangle? SourcePosition
        {
            get { return _sourcePosition; }
            set { _sourcePosition = value; }
        }
        public Color Colour
        {
            get { return _colour; }
            set { _colour = value; }
        }

        /// <summary>
        /// Leaves Texture, SourcePosition and Colour at their defaults; GetCopy fills them in
        /// afterwards.
        /// </summary>
        public GameSprite()
            : base(ScreenGraphicType.Sprite)
        { }
        public GameSprite(string name, Texture2D texture, Rectangle sourcePosition, Point position)
            : this(name, texture, sourcePosition, position.X, position.Y)
        { }
        public GameSprite(string name, Texture2D texture, Rectangle sourcePosition)
            : this(name, texture, sourcePosition, 0, 0)
        { }
        public GameSprite(string name, Texture2D texture, Rectangle sourcePosition, int _x, int _y)
            : base(ScreenGraphicType.Sprite)
        {
            GraphicName = name;
            Texture = texture;
            SourcePosition = sourcePosition;
            // Right minus X equals the source width, so the sprite first draws at 1:1 scale with
            // its source rectangle.
            Position = new Rectangle(_x, _y, sourcePosition.Right - sourcePosition.X, sourcePosition.Bottom - sourcePosition.Y);
            // White leaves the texture untinted, both when drawn and when rendered for collision
            // data.
            Colour = Color.White;
        }
        public GameSprite(string name, Texture2D texture)
            : this(name, texture, 0, 0)
        { }
        public GameSprite(string name, Texture2D texture, Point position)
            : this(name, texture, position.X, position.Y)
        { }
        public GameSprite(string name, Texture2D texture, int _x, int _y)
            : base(ScreenGraphicType.Sprite)
        {
            GraphicName = name;
            Texture = texture;

            // A null texture gives a zero-size Position instead of reading Width and Height from
            // null.
            if (Texture == null)
            {
                Position = new Rectangle(_x, _y, 0, 0);
            }
            else
            {
                Position = new Rectangle(_x, _y, Texture.Width, Texture.Height);
            }
            Colour = Color.White;
        }
        public GameSprite GetCopy()
        {
            // Copies only Colour, GraphicName, Position, Rotation, SourcePosition and Texture;
            // rotation origin settings, the Fixed fields and the flags keep their defaults. The
            // Texture reference is shared, so CommitPixelData on either sprite changes what both
            // draw. The copy starts with its own empty cache and no pixel copy.
            GameSprite rItem = new GameSprite();
            rItem.Colour = Colour;
            rItem.GraphicName = GraphicName;
            rItem.Position = new Rectangle(Position.X, Position.Y, Position.Width, Position.Height);
            rItem.Rotation = Rotation;
            if (SourcePosition.HasValue)
            {
                rItem.SourcePosition = new Rectangle(SourcePosition.Value.X, SourcePosition.Value.Y, SourcePosition.Value.Width, SourcePosition.Value.Height);
            }
            rItem.Texture = Texture;
            return rItem;
        }

        //  Action Controls

        public Color[] GetCollisionItemFromCache(Rectangle? sourceR, int height, int width, Texture texture)
        {
            // Only count as a cached element if the source rectangle is the same,
            // else shadow sprite and sprite would share the same colors
            foreach (var item in collistionCache)
            {
                // An entry matches when neither side has a source rectangle (entries made without
                // one keep Rectangle.Empty), or when all four source components are equal. Height,
                // width and texture hash must also match. The texture argument is used only for
                // this hash; drawing always uses this.Texture.
                if ((!sourceR.HasValue && item.SourceRectangle == Rectangle.Empty) ||
                    (sourceR.HasValue && item.SourceRectangle.X == sourceR.Value.X &&
                         item.SourceRectangle.Y == sourceR.Value.Y &&
                         item.SourceRectangle.Width == sourceR.Value.Width &&
                         item.SourceRectangle.Height == sourceR.Value.Height))
                {

                    if (item.Height == height && item.Width == width && item.TextureHashCode == texture.GetHashCode())
                    {
                        return item.ColorArray;
                    }
                }
            }
            Collision2DCacheItem aItem = new Collision2DCacheItem();
            // Returns null, caching nothing, only when both Position dimensions are 2048 or more;
            // e.g. 2048 by 100 is still rendered.
            if (this.Position.Height >= 2048 && this.Position.Width >= 2048)
            {
                return null;
            }

            // The render target has Position's size, so cached arrays hold Width times Height
            // colours in row-major order, one per drawn pixel rather than one per texture pixel.
            var target = new RenderTarget2D(GameObjects.GameManager.SharedValues.Game.GraphicsDevice, this.Position.Width, this.Position.Height);

            GameObjects.GameManager.SharedValues.Game.GraphicsDevice.SetRenderTarget(target);
            GameGraphicDevice.GraphicsDevice.Clear(Color.Transparent);

            // SpriteBatch.Begin throws if the shared SpriteBatch is already between Begin and End,
            // so this method must be called outside any active batch. Drawing uses this.Colour, so
            // the tint is part of the returned colours.
            GameObjects.GameManager.SharedValues.SpriteBatch.Begin();
            if (sourceR.HasValue)
            {
                GameObjects.GameManager.SharedValues.SpriteBatch.Draw(this.Texture, new Rectangle(0, 0, this.Position.Width, this.Position.Height), sourceR.Value, this.Colour);
                aItem.SourceRectangle = new Rectangle(sourceR.Value.X, sourceR.Value.Y, sourceR.Value.Width, sourceR.Value.Height);

            }
            else
            {
                // With no source rectangle, the whole texture is stretched to Position's size.
                GameObjects.GameManager.SharedValues.SpriteBatch.Draw(this.Texture, new Rectangle(0, 0, this.Position.Width, this.Position.Height), new Rectangle(0, 0, this.Texture.Width, this.Texture.Height), this.Colour);
            }
            GameObjects.GameManager.SharedValues.SpriteBatch.End();

            // Unsetting the target binds the back buffer again; the pixels are read back only
            // after this.
            GameObjects.GameManager.SharedValues.Game.GraphicsDevice.SetRenderTarget(null);
            aItem.ColorArray = new Color[this.Position.Width * this.Position.Height];
            target.GetData<Color>(aItem.ColorArray, 0, (this.Position.Width * this.Position.Height));
            // The target is disposed after each read, so every cache miss allocates a new render
            // target.
            target.Dispose();

            aItem.Height = this.Position.Height;
            aItem.Width = this.Position.Width;
            aItem.TextureHashCode = this.Texture.GetHashCode();
            collistionCache.Add(aItem);

            return aItem.ColorArray;
        }

        private Color[] _colorDataArray;
        public Color[] GetColorDataArray
        {
            get
            {
                // Each read returns the sprite as rendered at its current size and SourcePosition,
                // from the cache when it can.
                return GetCollisionItemFromCache(this.SourcePosition, Position.Height, Position.Width, Texture);
            }
            set
            {
                _colorDataArray = value;
            }
        }
        public Color[] GetColorDataArrayFromRect(Rectangle rect)
        {
            // Renders rect rather than SourcePosition, still at Position's size, so the array
            // layout matches GetColorDataArray.
            return GetCollisionItemFromCache(rect, Position.Height, Position.Width, Texture);
        }

        public List<Color> ColorsList
        {
            get
            {
                // Gives the distinct colours of the rendered, tinted sprite; each read repeats the
                // cache lookup and the Distinct pass.
                return GetColorDataArray.Distinct().ToList();
            }
        }


        //  Modify Sprite

        public int FixedIncrementX;
        public int FixedIncrementY;
        public float FixedPercent = 0.0f;
        private bool _boundingBox;

        public bool BoundingBox
        {
            get { return _boundingBox; }
            set { _boundingBox = value; }
        }

        public bool CheckZCollision(float zToCheck, float zAllowance)
        {
            float zactualPos = GetPositionZ();

            // The two tests mirror each other, so the result is true exactly when the distance
            // between GetPositionZ and zToCheck is strictly below zAllowance. E.g. bottom 110,
            // zToCheck 105, allowance 10: 5 is below 10, so true. An allowance of 0 or less never
            // matches.
            if ((zactualPos - zToCheck) < zAllowance && (zactualPos - zToCheck) > -zAllowance)
            {
                return true;
            }
            if ((zToCheck - zactualPos) < zAllowance && (zToCheck - zactualPos) > -zAllowance)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// returns the position y + height
        /// </summary>
        /// <returns></returns>
        public float GetPositionZ()
        {
            // Uses the bottom edge as depth, so a sprite lower on screen has a larger z.
            return Position.Y + Position.Height;
        }

        /// <summary>
        /// Returns the area in the current sprites y to base a z index against
        /// </summary>
        /// <returns></returns>
        public Rectangle GetBoundingRectangle()
        {
            // Same rectangle as Position; CheckIntersectPixels uses it as the frame for this
            // sprite's pixel indices.
            Rectangle bounding_rectangle = new Rectangle(Position.X, Position.Y, _position.Width, _position.Height);
            return bounding_rectangle;
        }


        private bool _fixedPosition;
        public bool FixedPosition
        {
            get { return _fixedPosition; }
            set { _fixedPosition = value; }
        }

        private bool _fixedZ;
        public bool FixedZ
        {
            get { return _fixedZ; }
            set { _fixedZ = value; }
        }
        /// <summary>
        /// Pixel resizer - keeps aspect
        /// </summary>
        /// <param name="p">Point size to 
        /// e.g. where x is 50 and y is 0 - the sprite will resize by 50 in width
        /// where x is 0 and y is 50 - the sprite will resize by 50 in height
        /// </param>

        public void ModifySpriteSize(Point p)
        {
            ModifySpriteSize(p.X, p.Y);
        }

        public void ModifySpriteSize(Point p, bool AsIncrement)
        {
            ModifySpriteSize(p.X, p.Y, AsIncrement);
        }

        public void ModifySpriteSize(int x, int y, bool AsIncrement)
        {
            if (AsIncrement == false)
            {
                // Absolute sizing leaves the Fixed fields unchanged.
                _position.Width = x;
                // GetNewPosY reads the old _position.Height, so Y must be computed before Height
                // is overwritten; swapping these lines would make the FixedZ shift zero.
                _position.Y = GetNewPosY(y);
                _position.Height = y;
                // Dropping the pixel copy discards any edits not yet committed.
                TexturePixelData = null;
            }
            else
            { ModifySpriteSize(x, y); }
        }
        public void ModifySpriteSize(int x, int y)
        {
            // x and y are added to the current size and may be negative.
            _position.Width += x;
            // The new height is passed before _position.Height changes, so GetNewPosY still sees
            // the old value.
            _position.Y = GetNewPosY(_position.Height + y);
            _position.Height += y;

            // Records the resulting size and the increment and clears FixedPercent; the percentage
            // overload does the reverse.
            FixedHeight = _position.Height;
            FixedWidth = _position.Width;
            FixedIncrementX = x;
            FixedIncrementY = y;
            FixedPercent = 0.0f;

            TexturePixelData = null;
        }
        /// <summary>
        /// Size to a precentage of current size 0.25% = 25%, 1.0f = 100% 2.2f = 220%
        /// </summary>
        /// <param name="percent"></param>
        public void ModifySpriteSize(float percent)
        {
            // The casts truncate: width 33 at 0.5 gives 16. Both new-height computations use the
            // same expression, so Y shifts by exactly the change applied two lines below.
            _position.Width = (int)(_position.Width * percent);
            int setNewHeight = (int)(_position.Height * percent);
            _position.Y = GetNewPosY(setNewHeight);
            _position.Height = (int)(_position.Height * percent);
            FixedPercent = percent;
            FixedHeight = 0;
            FixedWidth = 0;
            FixedIncrementX = 0;
            FixedIncrementY = 0;
            TexturePixelData = null;
        }
        public void ModifySpriteTexture(Texture2D texture)
        {
            // Writes the field directly rather than through Texture, so collistionCache keeps its
            // entries from the old texture. A lookup tells them apart only by texture hash code.
            _texture = texture;
            TexturePixelData = null;
        }

        /// <summary>
        /// Returns a collection of Colors from the list of sprites in that collection
        /// </summary>
        /// <returns></returns>
        public List<Color> GetSpriteColors()
        {
            return ColorsList;
        }



        public bool SwapSpriteColor(Color colorFrom, Color colorTo)
        {
            // TexturePixelData loads the whole texture on first use. Colours are compared exactly,
            // alpha included, and the result is committed at once; the method always returns true.
            for (int i = 0; i < TexturePixelData.Length; i++)
            {
                if (TexturePixelData[i] == colorFrom)
                {
                    TexturePixelData[i] = colorTo;
                }
            }
            CommitPixelData();
            return true;
        }

        private Color[] texturePixelData;
        public Color[] TexturePixelData
        {
            get
            {
                if (texturePixelData == null)
                {
                    // Holds the full texture in row-major order, with pixel (x, y) at index y *
                    // Texture.Width + x, whatever SourcePosition or Position size is.
                    texturePixelData = new Color[Texture.Width * Texture.Height];
                    Texture.GetData(texturePixelData);
                }
                return texturePixelData;
            }
            set
            {
                texturePixelData = value;
            }
        }
        /// <summary>
        /// Must be called to save pixel changes - USED IN GRAPHIC ASSETS
        /// </summary>
        public void CommitPixelData()
        {
            // SetData is refused for a texture that is currently set on the graphics device, so
            // slot 0 is cleared first.
            GameGraphicDevice.GraphicsDevice.Textures[0] = null;
            _colorDataArray = null;
            // Cached collision pixels were drawn from the old texture contents and would be stale
            // after SetData.
            collistionCache = new List<Collision2DCacheItem>();
            Texture.SetData(TexturePixelData);
            RefreshColorPalette();
        }
        /// <summary>
        /// Recolour single pixel and must commit after colours are done - and 1 pixe;
        /// </summary>
        /// <param name="pixel"></param>
        /// <param name="colorTo"></param>
        public bool SetPixelColour(int pixel, Color colorTo, bool ignoreTransparancy, bool commitPixelData)
        {
            // pixel is a row-major index into the full texture. With ignoreTransparancy, a colour
            // with alpha 0 is skipped and the existing pixel stays. Passing commitPixelData false
            // on all but the last of many calls avoids uploading the whole texture each time.
            if (!ignoreTransparancy || (ignoreTransparancy && colorTo.A != 0))
            {
                TexturePixelData[pixel] = colorTo;
            }
            if (commitPixelData == true)
            {
                CommitPixelData();
            }
            return true;
        }
        /// <summary>
        /// This is really slow - each pixel needs to be found - and can be distrupted by outbound fixing - use with caution
        /// </summary>
        /// <param name="pixelLocations"></param>
        /// <param name="colorsTo"></param>
        /// <param name="commitPixelData"></param>
        /// <returns></returns>
        public bool SetPixelColours(Rectangle pixelLocations, List<Color> colorsTo, bool ignoreTransparancy, bool commitPixelData)
        {
            // A non-nullable list has no null entries, so every colour is applied, subject to
            // ignoreTransparancy.
            SetPixelColours(pixelLocations, colorsTo.Cast<Color?>().ToList(), ignoreTransparancy, commitPixelData);
            return true;
        }
        //can be done using color? array
        /// <summary>
        /// 
        /// </summary>
        /// <param name="pixelLocations">and rectangle representing the area to modify the original texture - Must be the same size as colorto</param>
        /// <param name="colorsTo">array of colors left to right, top to bottom. Use null as a color to ovveride the default color. </param>
        /// <param name="ignoreTransparancy"></param>
        /// <param name="commitPixelData"></param>
        /// <returns></returns>
        public bool SetPixelColours(Rectangle pixelLocations, List<Color?> colorsTo, bool ignoreTransparancy, bool commitPixelData)
        {
            int pixCounter = 0;
            int colorCounter = 0;
            // This check runs before any pixel changes, so a size mismatch leaves the pixel copy
            // untouched.
            if ((pixelLocations.Width * pixelLocations.Height) != colorsTo.Count)
            {
                throw new InvalidOperationException("Count of Colours not equal to Pixel Locations passed");
            }
            // Walks the whole texture row by row. pixCounter is the index of (x, y), while
            // colorCounter advances only inside the rectangle, so colorsTo is consumed left to
            // right, top to bottom. E.g. texture width 4 and rectangle (2,1,2,2): indices 6, 7, 10
            // and 11 take colours 0 to 3. Parts of the rectangle outside the texture consume no
            // colours.
            for (int y = 0; y < this.Texture.Height; y++)
            {
                for (int x = 0; x < this.Texture.Width; x++)
                {
                    if (pixelLocations.Left <= x && pixelLocations.Right > x && pixelLocations.Top <= y && pixelLocations.Bottom > y && colorsTo.Count > colorCounter)
                    {
                        // A null entry keeps the original pixel but still advances colorCounter.
                        if (colorsTo[colorCounter] != null)
                        {
                            if (!ignoreTransparancy || (ignoreTransparancy && colorsTo[colorCounter].Value.A != 0))
                            {
                                TexturePixelData[pixCounter] = colorsTo[colorCounter].Value;
                            }
                        }
                        colorCounter++;
                    }
                    pixCounter++;
                }
            }

            if (commitPixelData == true)
            {
                CommitPixelData();
            }
            return true;
        }


        public void RefreshColorPalette()
        {
        }


        public void ModifySourcePosition(Rectangle? rect)
        {
            // A null rect clears the source rectangle; otherwise either branch stores a copy of
            // rect. The field is written directly, so caches are left as they are.
            if (!rect.HasValue)
            {
                _sourcePosition = null;
            }
            else
            {
                if (!_sourcePosition.HasValue)
                {
                    _sourcePosition = new Rectangle(rect.Value.X, rect.Value.Y, rect.Value.Width, rect.Value.Height);
                }
                else
                {
                    Rectangle mRect = _sourcePosition.Value;
                    mRect.X = rect.Value.X;
                    mRect.Y = rect.Value.Y;
                    mRect.Width = rect.Value.Width;
                    mRect.Height = rect.Value.Height;
                    _sourcePosition = mRect;
                }
            }
        }
        public void ModifyPosition(Point location)
        {
            ModifyPosition(location.X, location.Y);
        }
        public void ModifyPosition(int x, int y)
        {
            // Keeps the current size and moves only the top-left corner.
            Rectangle rect = new Rectangle(x, y, Position.Width, Position.Height);

            Position = new Rectangle(rect.X, rect.Y, rect.Width, rect.Height);
        }

        // Sprite Actions

        private int GetNewPosY(int newHeight)
        {
            // With FixedZ, the bottom edge (used as depth by GetPositionZ) stays put and the
            // sprite grows upward. E.g. Y 100, height 50, new height 70: difference 20 gives Y 80,
            // and the bottom stays at 150.
            if (FixedZ == true)
            {
                int oldHeight = _position.Height;
                int difference = newHeight - oldHeight;
                int newPos = _position.Y - difference;
                return newPos;
            }
            else
            {
                return _position.Y;
            }
        }

        /// <summary>
        /// Checks the current sprite against a passed in object and if their visible pixels intersect - return true
        /// </summary>
        /// <param name="colSprite"> GameSprite to check against</param>
        /// <returns></returns>
        public bool CheckIntersectPixels(GameSprite colSprite)
        {
            bool isIntersecting = false;
            // The cheap rectangle test runs first. The per-pixel test, which may render both
            // sprites, runs only when the rectangles overlap. A null sprite gives false.
            if (colSprite != null && CheckIfOverlapSprite(colSprite))
            {
                isIntersecting = true;
            }
            if (isIntersecting == true && CheckIntersectPixels(colSprite.Position, colSprite.GetColorDataArray) == true)
            {
                return true;
            }
            return false;
        }

        public bool CheckIntersectPixels(Rectangle checkRectangle, Color[] checkColorData)
        {
            Rectangle bounding_rectangle = GetBoundingRectangle();

            Color[] colorData = null;

            // This is the intersection of the two rectangles in screen coordinates. When they do
            // not overlap, top is at least bottom or left is at least right, so the loops do not
            // run and the result is false.
            int top = Math.Max(bounding_rectangle.Top, checkRectangle.Top);
            int bottom = Math.Min(bounding_rectangle.Bottom, checkRectangle.Bottom);
            int left = Math.Max(bounding_rectangle.Left, checkRectangle.Left);
            int right = Math.Min(bounding_rectangle.Right, checkRectangle.Right);

            for (int y = top; y < bottom; y++)
            {
                for (int x = left; x < right; x++)
                {
                    // Fetched only when the first overlapping pixel is reached, so sprites that do
                    // not overlap are never rendered.
                    if (colorData == null)
                    {
                        colorData = GetColorDataArray;
                    }
                    // Both arrays are row-major at their rectangles' sizes. E.g. this at
                    // (0,0,10,10) and the other at (5,5,10,10): screen pixel (5,5) is index 55
                    // here and 0 in checkColorData. A hit needs nonzero alpha in both.
                    Color clr1 = colorData[x - bounding_rectangle.Left + (y - bounding_rectangle.Top) * bounding_rectangle.Width];
                    Color clr2 = checkColorData[x - checkRectangle.Left + (y - checkRectangle.Top) * checkRectangle.Width];
                    if (clr1.A != 0 && clr2.A != 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public void SetSourceRectByPixels()
        {
            // Replaces SourcePosition with the tight bounds of its drawn pixels, or with null when
            // there is no source rectangle or it has no drawn pixel.
            SourcePosition = GetSourceRectByPixels();
        }
        public Rectangle? GetSourceRectByPixels()
        {
            if (SourcePosition.HasValue)
            {
                return GetSourceRectByPixels(SourcePosition.Value);
            }
            else
            {
                return null;
            }
        }

        public Rectangle? GetSourceRectByPixels(Rectangle sourceRect)
        {
            int tFirstPixHeight = -1;
            int tFirstPixWidth = -1;
            int BottomMostPixHeight = -1;
            int TopMostPixWidth = -1;

            // The area is rendered at Position's size rather than its own, so loop coordinates are
            // in texture pixels while array lookups must be scaled.
            Color[] textureData = GetColorDataArrayFromRect(sourceRect);


            int hS = sourceRect.Top;
            int hE = sourceRect.Bottom;
            int wS = sourceRect.Left;
            int wE = sourceRect.Right;
            int widthCount = 0;
            int heightCount = 0;

            // heightCount and widthCount count rows and columns from the rectangle's corner, and
            // each is scaled by Position size over source size. E.g. a source 32 wide drawn 64
            // wide maps column 10 to 20; integer division truncates.
            for (int heightIndex = hS; heightIndex < hE; heightIndex++)
            {
                widthCount = 0;
                for (int widthIndex = wS; widthIndex < wE; widthIndex++)
                {
                    // the data is drawn at the sprite's size: read the pixel this one of the source falls on
                    if (textureData[widthCount * Position.Width / sourceRect.Width + Position.Width * (heightCount * Position.Height / sourceRect.Height)] != Color.Transparent)
                    {
                        // Tracks the smallest and largest row and column of any pixel that is not
                        // Color.Transparent; TopMostPixWidth ends up as the largest column. All
                        // four are texture coordinates.
                        if (tFirstPixHeight == -1 || (tFirstPixHeight != -1 && tFirstPixHeight > heightIndex))
                        {
                            tFirstPixHeight = heightIndex;
                        }
                        if (tFirstPixWidth == -1 || (tFirstPixWidth != -1 && tFirstPixWidth > widthIndex))
                        {
                            tFirstPixWidth = widthIndex;
                        }
                        if (BottomMostPixHeight == -1 || (BottomMostPixHeight != -1 && BottomMostPixHeight < heightIndex))
                        {
                            BottomMostPixHeight = heightIndex;
                        }
                        if (TopMostPixWidth == -1 || (TopMostPixWidth != -1 && TopMostPixWidth < widthIndex))
                        {
                            TopMostPixWidth = widthIndex;
                        }
                    }
                    widthCount += 1;
                }
                heightCount += 1;
            }

            if (tFirstPixHeight == -1)
            {
                return null;
            }
            else
            {
                // Width and height add 1 because both bounds are inclusive: columns 5 to 9 and
                // rows 3 to 4 give (5, 3, 5, 2).
                return new Rectangle(tFirstPixWidth, tFirstPixHeight, (TopMostPixWidth - tFirstPixWidth) + 1, (BottomMostPixHeight - tFirstPixHeight) + 1);
            }
        }

        public Vector2 RotationOrigin
        {
            get
            {
                // Returned in source-rectangle pixels, or whole-texture pixels when SourcePosition
                // is null. Integer division truncates centres: width 33 gives 16.
                // ATLAS_HANDLER_CENTER and CENTER compute the same point; CUSTOM returns
                // RotationOriginCustom unchanged, and any other value gives the top-left corner.
                switch (RotationOriginSetting)
                {
                    case RotationOriginOption.ATLAS_HANDLER_CENTER:
                        if (SourcePosition.HasValue)
                        {
                            return new Vector2(SourcePosition.Value.Width / 2, SourcePosition.Value.Height / 2);
                        }
                        else
                        {
                            return new Vector2(Texture.Width / 2, Texture.Height / 2);
                        }
                    case RotationOriginOption.CENTER:
                        if (SourcePosition.HasValue)
                        {
                            return new Vector2(SourcePosition.Value.Width / 2, SourcePosition.Value.Height / 2);
                        }
                        else
                        {
                            return new Vector2(Texture.Width / 2, Texture.Height / 2);
                        }
                    case RotationOriginOption.TOP_LEFT:
                        if (SourcePosition.HasValue)
                        {
                            return new Vector2(0, 0);
                        }
                        else
                        {
                            return new Vector2(0, 0);
                        }
                    case RotationOriginOption.TOP_RIGHT:
                        if (SourcePosition.HasValue)
                        {
                            return new Vector2(SourcePosition.Value.Width, 0);
                        }
                        else
                        {
                            return new Vector2(Texture.Width, 0); // would not be correct where the sprite has a mask and top right is transparancy, would rotate around one pixel
                        }
                    case RotationOriginOption.BOTTOM_LEFT:
                        if (SourcePosition.HasValue)
                        {
                            return new Vector2(0, SourcePosition.Value.Height);
                        }
                        else
                        {
                            return new Vector2(0, Texture.Height);
                        }
                    case RotationOriginOption.BOTTOM_RIGHT:
                        if (SourcePosition.HasValue)
                        {
                            return new Vector2(SourcePosition.Value.Width, SourcePosition.Value.Height);
                        }
                        else
                        {
                            return new Vector2(Texture.Width, Texture.Height);
                        }
                    case RotationOriginOption.CUSTOM:
                        return RotationOriginCustom;
                    default:
                        return new Vector2(0, 0);
                }

            }
        }
        ///<summary>
        /// Returns if the Sprite overlaps this one within its X and Y coordinates
        /// </summary>  
        public bool CheckIfOverlapSprite(GameSprite compareToSprite)
        {
            // Edges are compared inclusively, so rectangles that only touch count as overlapping
            // horizontally. Vertically, this sprite's bottom must reach at least 2 pixels past the
            // other's top; e.g. bottom 101 against top 100 gives false.
            if (Position.Right >= compareToSprite.Position.Left && Position.Left <= compareToSprite.Position.Right)
            {
                if (Position.Bottom >= compareToSprite.Position.Top + 2 && Position.Top <= compareToSprite.Position.Bottom)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
