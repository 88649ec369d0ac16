using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Talavisota.Tests
{
    /// <summary>
    /// Starts the program as Android does, with typed commands in and the printed text out, and keeps
    /// the saved scores in a folder of the test's own.
    /// </summary>
    public abstract class Phone : IDisposable
    {
        protected const string Fight = "tap 0 117", Hangar = "tap 0 8", HallOfFame = "tap 0 -102", Guide = "tap 0 -212",
            Exit = "tap 0 -321", Language = "tap -741 380", Sound = "tap 902 393", Bomb = "tap -864 -233", Shoot = "tap -864 -406", Climb = "hold 768 -377 ";
        readonly string data = Directory.CreateTempSubdirectory().FullName;

        protected Phone()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
        }

        protected static TalavisotaGame Game => (TalavisotaGame)Jypeli.Game.Instance;

        public void Dispose()
        {
            Directory.Delete(data, true);
        }

        /// <summary>
        /// A string step is a typed command; an action runs on the game between two commands.
        /// </summary>
        protected static string Play(params object[] steps)
        {
            var output = new StringWriter();
            var (input, screen) = (Console.In, Console.Out);
            Console.SetIn(new Script(steps));
            Console.SetOut(output);
            try
            {
                Launcher.Main();
            }
            finally
            {
                Console.SetIn(input);
                Console.SetOut(screen);
            }
            return output.ToString();
        }

        /// <summary>
        /// Holding the climb control one frame in three keeps the plane's speed as it is.
        /// </summary>
        protected static object[] Hover(double seconds)
        {
            return Enumerable.Range(0, (int)(seconds * 20)).SelectMany(_ => new[] { Climb + "0.017", "wait 0.033" }).ToArray();
        }

        /// <summary>
        /// From the start of a fight: sink, slow down, and come down slowly enough to land.
        /// </summary>
        protected static object[] Land()
        {
            return new object[] { "wait 0.4", Climb + "0.183" }.Concat(Hover(7.5)).Append("wait 1").ToArray();
        }

        /// <summary>
        /// The positions of the listed objects that show this text, in the order listed.
        /// </summary>
        protected static List<(int X, int Y)> Where(string screen, string shown)
        {
            return Regex.Matches(screen, "^\\w+ " + Regex.Escape(shown) + " at (-?\\d+),(-?\\d+) ", RegexOptions.Multiline)
                .Select(m => (int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value))).ToList();
        }

        /// <summary>
        /// What each screen command printed, in order.
        /// </summary>
        protected static string[] Screens(string output)
        {
            return output.Split("screen:\n").Skip(1)
                .Select(s => string.Join("\n", s.Split('\n').TakeWhile(line => line.Contains(" at ")))).ToArray();
        }

        class Script : TextReader
        {
            readonly Queue<object> steps;

            public Script(object[] steps)
            {
                this.steps = new Queue<object>(steps.SelectMany(s => s as object[] ?? new[] { s }));
            }

            public override string ReadLine()
            {
                while (steps.TryDequeue(out var step))
                {
                    if (step is Action action)
                    {
                        action();
                    }
                    else
                    {
                        if ((string)step == "screen")
                        {
                            Console.WriteLine("screen:");
                        }
                        return (string)step;
                    }
                }
                return null;
            }
        }
    }
}
