// Stand-in for the Android launcher: as a phone does when the app's icon is tapped, it creates the
// activity marked MainLauncher and calls its OnCreate.
using System;
using System.Linq;
using System.Reflection;

namespace Android.App
{
    public static class Launcher
    {
        public static void Main()
        {
            Type activityType = typeof(Launcher).Assembly.GetTypes().First(type =>
                type.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Activity activity = (Activity)Activator.CreateInstance(activityType);
            activity.PerformCreate(null);
        }
    }
}
