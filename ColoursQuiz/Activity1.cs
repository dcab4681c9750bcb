/*
 * Starts the game on Android: the activity hides the title bar and status bar, registers itself in
 * shared state, builds the game, shows the game's view and runs it.
 */
using Android.OS;
using Android.App;
using Android.Views;
using Android.Runtime;
using Android.Content;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;

using Java.Lang;
using Java.IO;
using Java.Util;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

using Android.Content.PM;

namespace ColoursQuiz
{
    [Activity(Label = "ColoursQuiz"
        , MainLauncher = true
        , Icon = "@drawable/icon"
        , Theme = "@android:style/Theme.NoTitleBar.Fullscreen"
        , AlwaysRetainTaskState = true
        , LaunchMode = LaunchMode.SingleInstance
        , ScreenOrientation = ScreenOrientation.Portrait
        , ConfigurationChanges = ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden)]
    public class Activity1 : AndroidGameActivity
    {

        protected override void OnCreate(Bundle bundle)
        {
            Window.RequestFeature(WindowFeatures.NoTitle);
            Window.Attributes.SystemUiVisibility = StatusBarVisibility.Hidden;

            base.OnCreate(bundle);
            // The activity is stored before the game is constructed, so game code can reach it
            // through shared state.
            GameObjects.GameManager.SharedValues.AndroidGameActivity = this;
            TheColourQuiz.Game1 game = new TheColourQuiz.Game1();
            // The game exposes its rendering View as a service, and that view becomes the
            // activity's whole content before Run starts the loop.
            SetContentView((View)game.Services.GetService(typeof(View)));
            game.Run();
        }
    }
}
