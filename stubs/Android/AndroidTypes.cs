// Stand-in for the Xamarin.Android types the game names (views, window, bundle, launch settings,
// resources and display metrics): the Android host these machines lack.
namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Views
{
    public class View
    {
    }

    public enum WindowFeatures
    {
        NoTitle
    }

    public enum StatusBarVisibility
    {
        Visible,
        Hidden
    }

    public class WindowManagerLayoutParams
    {
        public StatusBarVisibility SystemUiVisibility { get; set; }
    }

    public class Window
    {
        private WindowManagerLayoutParams attributes = new WindowManagerLayoutParams();

        public WindowManagerLayoutParams Attributes
        {
            get { return attributes; }
        }

        public bool RequestFeature(WindowFeatures feature)
        {
            return true;
        }
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode
    {
        Multiple,
        SingleTop,
        SingleTask,
        SingleInstance
    }

    public enum ScreenOrientation
    {
        Unspecified,
        Landscape,
        Portrait
    }

    [System.Flags]
    public enum ConfigChanges
    {
        Keyboard = 16,
        KeyboardHidden = 32
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        private Android.Util.DisplayMetrics displayMetrics = new Android.Util.DisplayMetrics();

        public Android.Util.DisplayMetrics DisplayMetrics
        {
            get { return displayMetrics; }
        }
    }
}

namespace Android.Util
{
    /// <summary>
    /// The size of the screen the game is drawn on: here the running game's window
    /// </summary>
    public class DisplayMetrics
    {
        public int WidthPixels
        {
            get { return GameWindowBounds.Width; }
        }

        public int HeightPixels
        {
            get { return GameWindowBounds.Height; }
        }

        private static Microsoft.Xna.Framework.Rectangle GameWindowBounds
        {
            get { return GameObjects.GameManager.SharedValues.Game.Window.ClientBounds; }
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}

// Namespaces the game's activity imports and takes nothing from
namespace Android.Content { }
namespace Android.Widget { }
namespace Android.Graphics { }
namespace Android.Graphics.Drawables { }
namespace Java.Lang { }
namespace Java.IO { }
namespace Java.Util { }
