using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GameObjects.GameGraphics
{
    /// <summary>
    /// Holds the game's GraphicsDeviceManager, the colour the screen is cleared to and the screen size
    /// </summary>
    public static class GameGraphicDevice
    {
        public static GraphicsDeviceManager GraphicsDeviceManager { get; set; }

        public static Color ClearColor { get; set; } = Color.Black;

        public static GraphicsDevice GraphicsDevice
        {
            // Null until GraphicsDeviceManager is set.
            get { return GraphicsDeviceManager == null ? null : GraphicsDeviceManager.GraphicsDevice; }
        }

        public static int ScreenWidth
        {
            // Reads the device's current viewport; throws until GraphicsDeviceManager is set.
            get { return GraphicsDevice.Viewport.Width; }
        }

        public static int ScreenHeight
        {
            get { return GraphicsDevice.Viewport.Height; }
        }
    }
}
