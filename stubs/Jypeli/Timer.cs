// Stand-in for Jypeli's timers and random numbers (not served here). Timers run on game time.
using System;
using System.Collections.Generic;

namespace Jypeli
{
    /// <summary>
    /// A running timer fires when Interval has passed since it started or last fired, at most once a
    /// frame.
    /// </summary>
    public class Timer
    {
        internal static readonly List<Timer> Running = new List<Timer>();
        int startFrame, timesLeft;

        public Timer()
        {
        }

        public Timer(double interval)
        {
            Interval = interval;
        }

        public double Interval { get; set; } = 1;
        public bool Enabled => Running.Contains(this);
        public event Action Timeout;

        public static Timer CreateAndStart(double interval, Action onTimeout)
        {
            var timer = new Timer(interval);
            timer.Timeout += onTimeout;
            timer.Start();
            return timer;
        }

        public void Start()
        {
            Start(int.MaxValue);
        }

        /// <summary>
        /// Starts the count again; the timer stops after firing the given number of times.
        /// </summary>
        public void Start(int times)
        {
            timesLeft = times;
            startFrame = Game.Frame;
            if (!Enabled)
            {
                Running.Add(this);
            }
        }

        public void Stop()
        {
            Running.Remove(this);
        }

        internal void Update()
        {
            if ((Game.Frame - startFrame) * Game.FrameTime < Interval - 1e-9)
            {
                return;
            }
            startFrame = Game.Frame;
            if (--timesLeft == 0)
            {
                Stop();
            }
            Timeout?.Invoke();
        }
    }

    public static class RandomGen
    {
        static readonly Random random = new Random();

        /// <summary>
        /// A whole number from min up to, but not including, max.
        /// </summary>
        public static int NextInt(int min, int max)
        {
            return random.Next(min, max);
        }

        public static double NextDouble(double min, double max)
        {
            return min + random.NextDouble() * (max - min);
        }
    }
}
