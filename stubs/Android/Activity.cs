// Stand-in for Xamarin.Android's Activity (Android.App): the host these machines lack.
// It does what the game asks of it and no more; the game itself is drawn by MonoGame DesktopGL.
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using System.Reflection;

namespace Android.App
{
    public class Activity
    {
        private Window window = new Window();
        private Resources resources = new Resources();

        public Window Window
        {
            get { return window; }
        }

        public Resources Resources
        {
            get { return resources; }
        }

        /// <summary>
        /// Null, as with the full screen theme without a title bar that the game's activity asks for
        /// </summary>
        public ActionBar ActionBar
        {
            get { return null; }
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        internal void PerformCreate(Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
        }

        /// <summary>
        /// The game's view fills the screen, held the way the activity asks, and the screen's touches go to it
        /// </summary>
        public void SetContentView(View view)
        {
            TouchScreen.Start(GetType().GetCustomAttribute<ActivityAttribute>()?.ScreenOrientation == ScreenOrientation.Portrait);
        }
    }

    public class ActionBar
    {
        public void Hide()
        {
        }
    }

    /// <summary>
    /// Marks an activity; the launcher starts the one with MainLauncher set
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class ActivityAttribute : System.Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool AlwaysRetainTaskState { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }
}

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Stand-in for MonoGame's Android activity, which hosts the game on a phone
    /// </summary>
    public class AndroidGameActivity : Android.App.Activity
    {
    }
}
