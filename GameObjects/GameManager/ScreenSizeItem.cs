/*
 * Names the screen sizes the game knows and pairs such a name with a width and height in pixels.
 */
namespace GameObjects.GameManager
{
    public enum ScreenSizeItemName
    {
        AndroidSmall,
        AndroidSmallSamsung,
        AndroidSmallerSamsung,
        XperiaZ3H,
        XperiaZ3V,
        WindowsPhoneV,
        WindowsPhoneH,
        Xbox,
        WINDOWS_800x600,
        WINDOWS_1024x768,
        Windows_1920x1080,
        XperiaZ1,
        BiggerThanTarget,
        SmallerThanTarget
    }

    /// <summary>
    /// A named screen size
    /// </summary>
    public class ScreenSizeItem
    {
        /// <summary>
        /// Width and height are kept as given, and this type does not fix which of the two is the
        /// longer side.
        /// </summary>
        public ScreenSizeItemName Name { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
