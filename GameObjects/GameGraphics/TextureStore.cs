/*
 * Keeps a shared, name-keyed cache of Texture2D objects, loading each missing entry through the
 * game's shared content manager on first request. Extra overloads add version-suffixed keys, an
 * uncached load, and a recoloured copy stored under a new name. The pixel-row helpers build a new
 * texture that is one transparent row or column larger. The by-name helpers then write that
 * texture back into the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace GameObjects.GameGraphics
{
    public static class TextureStore
    {
        /// <summary>
        /// Keys are asset names, "name*version" strings or caller-chosen names from the colour-swap
        /// overload; it is public, so other code can read or change entries directly.
        /// </summary>
        public static Dictionary<string, Texture2D> Textures = new Dictionary<string, Texture2D>();

        public static Texture2D GetTexture(string name)
        {
            // Null or empty names return null before any load is tried.
            if(name == null || name.Length == 0)
            {
                return null;
            }

            if (Textures.Keys.Contains(name))
            {
                return Textures[name];
            }
            else
            {
                // The first request loads and caches the asset; later calls return the same stored
                // entry.
                Textures.Add(name, GameManager.SharedValues.ContentManager.Load<Texture2D>(name));
                return Textures[name];
            }
        }

        public static Texture2D GetTexture(string name, int version)
        {
            string nameToUse = name;
            // A version of zero or less uses the bare name, sharing the cache entry of
            // GetTexture(name); ("hero", 2) is keyed "hero*2" but still loads the asset "hero".
            if (version > 0)
            {
                nameToUse = name + "*" + version;
            }

            if (Textures.Keys.Contains(nameToUse))
            {
                return Textures[nameToUse];
            }
            else
            {
                Textures.Add(nameToUse, GameManager.SharedValues.ContentManager.Load<Texture2D>(name));
                return Textures[nameToUse];
            }

            
        }
        
        public static Texture2D GetTexture(string name, bool fromDisk)
        {
            // A texture loaded this way is returned without being stored in the cache.
            if (fromDisk)
            {
                return GameManager.SharedValues.ContentManager.Load<Texture2D>(name);
            }
            else
            {
                return GetTexture(name);
            }


        }

        public static Texture2D GetTexture(string orignalTextureName, string newTextureName, Dictionary<Color, Color> swaps)
        {
            // a content manager of its own loads a copy, so that the original texture keeps its colours
            Texture2D newTexture = new ContentManager(GameManager.SharedValues.ContentManager.ServiceProvider, GameManager.SharedValues.ContentManager.RootDirectory).Load<Texture2D>(orignalTextureName);
            // Each swap reads the current pixels, so a colour produced by an earlier swap can be
            // matched by a later one: red to blue, then blue to green, leaves former red pixels
            // green.
            foreach(Color color in swaps.Keys)
            {
                SwapSpriteColor(newTexture, color, swaps[color]);
            }
            // Removing first lets the Add replace any earlier texture under this name; removing an
            // absent key does nothing.
            Textures.Remove(newTextureName);
            Textures.Add(newTextureName, newTexture);
            return GetTexture(newTextureName);
        }

        private static bool SwapSpriteColor(Texture2D texture, Color colorFrom, Color colorTo)
        {  
            try
            {
                Color[] data = new Color[texture.Width * texture.Height];
                texture.GetData(data);

                for (int i = 0; i < data.Length; ++i)
                {
                    // The match is exact on all four channels, alpha included.
                    if (data[i] == colorFrom) data[i] = colorTo;
                }

                texture.SetData(data);

                return true;
            }
            catch {
                return false;
            }
        }

        public static void RemoveTexture(string name)
        {
            if (Textures.Keys.Contains(name))
            {
                Textures.Remove(name);
            }
        }

        public static Texture2D AddPixelRowBelow(string textureName)
        {
            // The name must already be cached, or the indexer throws KeyNotFoundException; the
            // cached entry is replaced by the enlarged texture.
            Textures[textureName] = AddPixelRowBelow(Textures[textureName]);
            return Textures[textureName];
        }

        public static Texture2D AddPixelRowAbove(string textureName)
        {
            Textures[textureName] = AddPixelRowAbove(Textures[textureName]);
            return Textures[textureName];
        }

        public static Texture2D AddPixelRowLeft(string textureName)
        {
            Textures[textureName] = AddPixelRowLeft(Textures[textureName]);
            return Textures[textureName];
        }

        public static Texture2D AddPixelRowRight(string textureName)
        {
            Textures[textureName] = AddPixelRowRight(Textures[textureName]);
            return Textures[textureName];
        }

        /// <summary>
        /// These overloads return a new texture and leave the passed one unchanged.
        /// </summary>
        public static Texture2D AddPixelRowBelow(Texture2D texture)
        {
            return AddPixels(texture, addLocation.BELOW);
        }

        public static Texture2D AddPixelRowAbove(Texture2D texture)
        {
            return AddPixels(texture, addLocation.ABOVE);
        }

        public static Texture2D AddPixelRowLeft(Texture2D texture)
        {
            return AddPixels(texture, addLocation.LEFT);
        }

        public static Texture2D AddPixelRowRight(Texture2D texture)
        {
            return AddPixels(texture, addLocation.RIGHT);
        }


        private enum addLocation { ABOVE, BELOW, LEFT, RIGHT };

        private static Texture2D AddPixels(Texture2D texture, addLocation addLocation)
        {
            bool addColumn = addLocation == addLocation.LEFT || addLocation == addLocation.RIGHT;
            // Column variants widen the texture by one pixel and row variants make it one pixel
            // taller; the pixel format is kept.
            Texture2D newTexture = new Texture2D(GameGraphicDevice.GraphicsDevice, texture.Width + (addColumn ? 1 : 0), texture.Height + (addColumn ? 0 : 1), false, texture.Format);

            Color[] originalColors = new Color[texture.Width * texture.Height];
            texture.GetData(originalColors);

            // For a 4x3 texture a row gives 12+4=16 entries and a column gives 12+3=15.
            Color[] newColors = new Color[originalColors.Count() + (addColumn ? texture.Height : texture.Width)];
                        
            switch (addLocation)
            {
                case addLocation.BELOW:
                    // Pixel data is row-major, so Width transparent entries after the original
                    // data form the new bottom row.
                    SetColors(ref newColors, originalColors, 0);
                    for (int d = originalColors.Count(); d < newColors.Count(); d++)
                    {
                        newColors[d] = Color.Transparent;
                    }
                    break;
                case addLocation.ABOVE:
                    // Width+1 transparent entries are written, and then the original is copied
                    // from index Width, overwriting the last one, so exactly the first Width
                    // entries form the top row.
                    int c = 0;
                    for (int d = 0; d < texture.Width + 1; d++)
                    {
                        newColors[d] = Color.Transparent;
                        c++;
                    }
                    SetColors(ref newColors, originalColors, c - 1);
                    break;
                case addLocation.LEFT:
                    SetColors(ref newColors, originalColors, 0);
                    // Each row start d gets its own transparent pixel after everything from d
                    // onward shifts right by one; for Width 2, [a b c d _ _] becomes [T a b T c
                    // d].
                    for (int d = 0; d < newColors.Count(); d += texture.Width + 1)
                    {
                        for (int i = newColors.Count() - 1; i > d; i--)
                        {
                            newColors[i] = newColors[i - 1];
                        }
                        newColors[d] = Color.Transparent;
                    }
                    break;
                case addLocation.RIGHT:
                    SetColors(ref newColors, originalColors, 0);
                    // d begins at each row's end instead; for Width 2, [a b c d _ _] becomes [a b
                    // T c d T], and the last step shifts nothing because d is the final index.
                    for (int d = texture.Width; d < newColors.Count(); d += texture.Width + 1)
                    {
                        for (int i = newColors.Count() - 1; i > d; i--)
                        {
                            newColors[i] = newColors[i - 1];
                        }
                        newColors[d] = Color.Transparent;
                    }
                    break;
            }

            newTexture.SetData(newColors);
            return newTexture;

        }

        /// <summary>
        /// The caller sizes newColors so that startCount plus the length of existingColors fits.
        /// </summary>
        private static void SetColors(ref Color[] newColors, Color[] existingColors, int startCount)
        {
            for (int c = startCount; c < startCount + existingColors.Count(); c++)
            {
                newColors[c] = existingColors[(c - startCount)];
            }
        }

    }
}
