// Stand-in for MonoGame for Android (not served here): AndroidGameActivity, and the Game base class
// whose Services hold the game's View and whose Run runs the game until it exits.
using System.ComponentModel.Design;
using Android.Views;

namespace Microsoft.Xna.Framework
{
    public class AndroidGameActivity : Android.App.Activity
    {
    }

    public class Game
    {
        public Game()
        {
            Services.AddService(typeof(View), new View());
        }

        public ServiceContainer Services { get; } = new ServiceContainer();

        protected bool Exiting { get; private set; }

        public void Run()
        {
            Initialize();
            while (!Exiting && Step())
            {
            }
        }

        public void Exit()
        {
            Exiting = true;
        }

        protected virtual void Initialize()
        {
        }

        /// <summary>
        /// One turn of the host's loop; false ends the program.
        /// </summary>
        protected virtual bool Step()
        {
            return false;
        }
    }
}
