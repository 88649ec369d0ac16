// Stand-in for Jypeli's controls (not served here): the touch screen and the phone's back button,
// fed by the typed commands tap, hold and back (see Game.cs), and a keyboard that the phone lacks.
using System;
using System.Collections.Generic;

namespace Jypeli.Controls
{
    public enum ButtonState { Pressed, Down }

    public enum Key { Up, Space }

    public class Touch
    {
        public Touch(Vector position)
        {
            PositionOnScreen = position;
        }

        public Vector PositionOnScreen { get; }
    }

    public class TouchPanel
    {
        readonly List<Action<Touch, bool>> listeners = new List<Action<Touch, bool>>();

        /// <summary>
        /// Pressed listeners get a touch on its first frame, Down listeners on every frame of it.
        /// </summary>
        public void Listen(ButtonState state, Action<Touch> handler, string helpText)
        {
            listeners.Add((touch, pressed) =>
            {
                if (pressed || state == ButtonState.Down)
                {
                    handler(touch);
                }
            });
        }

        internal void Fire(Touch touch, bool pressed)
        {
            Game.Each(listeners, listener => listener(touch, pressed));
        }

        internal void Clear()
        {
            listeners.Clear();
        }
    }

    public class PhoneBackButton
    {
        readonly List<Action> listeners = new List<Action>();

        public void Listen(Action handler, string helpText)
        {
            listeners.Add(() => handler());
        }

        internal void Fire()
        {
            Game.Each(listeners, listener => listener());
        }

        internal void Clear()
        {
            listeners.Clear();
        }
    }

    public class Keyboard
    {
        /// <summary>
        /// The phone has no keyboard, so no key has anything to disable.
        /// </summary>
        public void Disable(Key key)
        {
        }
    }
}
