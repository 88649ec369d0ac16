// Stand-in for the Android types that Activity1.cs and Resource.Designer.cs use (there is no Android
// on this machine): only the members those files call.
using System;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool AlwaysRetainTaskState { get; set; }
        public Content.PM.LaunchMode LaunchMode { get; set; }
        public Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public Content.PM.ConfigChanges ConfigurationChanges { get; set; }
    }

    public class Activity
    {
        protected virtual void OnCreate(OS.Bundle savedInstanceState)
        {
        }

        /// <summary>
        /// The text screen of the Jypeli stand-in shows the game, so the view has nothing to lay out.
        /// </summary>
        public void SetContentView(Views.View view)
        {
        }

        internal void Launch(OS.Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
        }
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode { SingleInstance }

    public enum ScreenOrientation { Landscape }

    [Flags]
    public enum ConfigChanges { Keyboard = 1, KeyboardHidden = 2, Orientation = 4, ScreenLayout = 8, ScreenSize = 16 }
}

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
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        /// <summary>
        /// Android renumbers the ids of resources that come from libraries; this app has none.
        /// </summary>
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.Widget
{
}
