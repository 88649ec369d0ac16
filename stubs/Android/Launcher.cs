// Stand-in for the Android host: on launch it creates the activity marked MainLauncher and calls its
// OnCreate, as Android does. Standard input and output stand in for the phone (see the Jypeli stand-in).
using System.Linq;
using System.Reflection;

namespace Android.App
{
    public static class Launcher
    {
        public static void Main()
        {
            var type = typeof(Launcher).Assembly.GetTypes()
                .First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            var activity = (Activity)System.Activator.CreateInstance(type);
            activity.Launch(null);
        }
    }
}
