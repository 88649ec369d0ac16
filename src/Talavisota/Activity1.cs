/*
 * Launches the game when Android starts the app: the activity creates a TalavisotaGame, shows the
 * Android view that game supplies, then runs it.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

using Microsoft.Xna.Framework;

namespace Talavisota
{
    /// <summary>
    /// Listed configuration changes, such as rotation or keyboard changes, are handled by the
    /// activity instead of destroying and recreating it, which would rebuild the game.
    /// </summary>
    [Activity(Label = "Talavisota"
        , MainLauncher = true
        , Icon = "@drawable/tuoteukuvaCorsair"
        , Theme = "@style/Theme.Splash"
        , AlwaysRetainTaskState = true
        , LaunchMode = LaunchMode.SingleInstance,
        ScreenOrientation = ScreenOrientation.Landscape,
        ConfigurationChanges = ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenLayout | ConfigChanges.ScreenSize)]
    public class Activity1 : AndroidGameActivity
    {
        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            var game = new TalavisotaGame();
            // The game's service container supplies the View it draws into; it becomes the screen
            // content before Run starts the game.
            SetContentView((View)game.Services.GetService(typeof(View)));
			
			game.Run();
        }
    }
}
