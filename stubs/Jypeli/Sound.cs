// Stand-in for Jypeli's sound (not served here): the speaker is standard output, which gets a line
// "sound NAME" for each sound effect played and "music NAME" for each song started, unless muted.
using System;
using System.IO;

namespace Jypeli
{
    public class SoundEffect
    {
        readonly string name;

        internal SoundEffect(string name)
        {
            this.name = name;
        }

        public static double MasterVolume { get; set; } = 1;

        public void Play()
        {
            if (MasterVolume != 0)
            {
                Console.WriteLine("sound " + name);
            }
        }
    }

    public static class MediaPlayer
    {
        public static bool IsPlaying { get; private set; }
        public static bool IsRepeating { get; set; }
        public static bool IsMuted { get; set; }

        /// <summary>
        /// Starts the song Content/NAME.wav in place of any other.
        /// </summary>
        public static void Play(string song)
        {
            File.ReadAllBytes(Game.ContentFile(song + ".wav"));
            IsPlaying = true;
            if (!IsMuted)
            {
                Console.WriteLine("music " + song);
            }
        }

        public static void Stop()
        {
            IsPlaying = false;
        }
    }
}
