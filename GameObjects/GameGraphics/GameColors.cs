using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;

namespace GameObjects.GameGraphics
{
    /// <summary>
    /// XNA's named colours by name, e.g. "DarkRed"; the transparent ones are left out as they cannot be seen
    /// </summary>
    public static class GameColors
    {
        /// <summary>
        /// Built once by reflection over Color's static properties. Only colours with A of 255 are
        /// kept, so Transparent is absent.
        /// </summary>
        public static Dictionary<string, Color> GameColorList = typeof(Color)
            .GetProperties(BindingFlags.Public | BindingFlags.Static)
            .Where(property => property.PropertyType == typeof(Color) && ((Color)property.GetValue(null)).A == 255)
            .ToDictionary(property => property.Name, property => (Color)property.GetValue(null));

        public static Color GetColor(string colorName)
        {
            // Throws KeyNotFoundException for an unknown or wrongly cased name.
            return GameColorList[colorName];
        }
    }
}
