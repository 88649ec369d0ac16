/*
 * Checks the main menu and the pages it opens (language, sound, guide, hangar, hall of fame and
 * exit) by tapping through the Phone harness and reading label texts and object positions from the
 * printed screens. Texts gathers every label in printed order, so a whole menu compares as one
 * array. The hall of fame test runs Play twice, showing that scores survive a restart through the
 * test's own data folder.
 */
using System.Linq;
using Xunit;

namespace Talavisota.Tests
{
    public class MenuTests : Phone
    {
        /// <summary>
        /// The back button's tap on the hangar and hall of fame pages.
        /// </summary>
        const string Back = "tap 0 -435";

        /// <summary>
        /// Every label's text, in printed order, so whole menus compare as arrays.
        /// </summary>
        static string[] Texts(string screen)
        {
            return System.Text.RegularExpressions.Regex.Matches(screen, "^Label \"(.*)\" at", System.Text.RegularExpressions.RegexOptions.Multiline)
                .Select(m => m.Groups[1].Value).ToArray();
        }

        [Fact]
        public void StartShowsTheMainMenuAndPlaysItsMusic()
        {
            string output = Play("screen");

            // The menu music line is printed before anything else.
            Assert.StartsWith("music sotilaspoika\n", output);
            string menu = Screens(output)[0];
            Assert.Contains("GameObject menuEtusivu at 0,0 1920x1080", menu);
            Assert.Single(Where(menu, "menuPainikepohja"));
            // Six buttons sit on one base panel: five menu entries plus the language switch.
            Assert.Equal(6, Where(menu, "painike").Count);
            Assert.Single(Where(menu, "soundEnabled"));
            Assert.Equal(new[] { "Taisteluun", "Hangaariin", "Hall of Fame", "Kuinka taistellaan", "Lopeta", "English" }, Texts(menu));
        }

        [Fact]
        public void LanguageButtonSwitchesTheMenuToEnglishAndBack()
        {
            // Each language tap changes all six labels; the last label names the other language.
            var screens = Screens(Play(Language, "screen", Language, "screen"));

            Assert.Equal(new[] { "To fight", "To hangar", "Hall of Fame", "How to fight", "Exit", "Suomeksi" }, Texts(screens[0]));
            Assert.Equal(new[] { "Taisteluun", "Hangaariin", "Hall of Fame", "Kuinka taistellaan", "Lopeta", "English" }, Texts(screens[1]));
        }

        [Fact]
        public void SoundButtonMutesAndUnmutesInTheMenuAndInTheFight()
        {
            // After two sound taps the menu shows soundDisabled. The fight then starts without its
            // music and its first shot is silent, while a Sound tap during the fight brings the
            // shot sound back.
            string output = Play(Sound, Sound, "screen", Fight, Shoot, "wait 0.5", Sound, "screen", "wait 0.1", Shoot);

            var screens = Screens(output);
            Assert.Single(Where(screens[0], "soundDisabled"));
            Assert.Single(Where(screens[1], "soundEnabled"));
            Assert.DoesNotContain("music omakone", output);
            // Splits on the screen markers: the second piece holds the fight's first shot, the
            // third the shot after the in-fight Sound tap.
            string[] halves = output.Split("screen:\n");
            Assert.DoesNotContain("sound konari", halves[1]);
            Assert.Contains("sound konari", halves[2]);
        }

        [Fact]
        public void GuideShowsItsPictureAndGoesBackToTheMenu()
        {
            // Tap 0 -398 hits the guide's only label, which leads back to the menu.
            var screens = Screens(Play(Guide, "screen", "tap 0 -398", "screen"));

            Assert.Single(Where(screens[0], "ohjeet"));
            Assert.Equal(new[] { "Takaisin valikkoon" }, Texts(screens[0]));
            Assert.Contains("Taisteluun", Texts(screens[1]));
        }

        [Fact]
        public void HangarArrowsStopAtBothEndsAndThePickedPlaneFliesTheNextFight()
        {
            string left = "tap -200 -272", right = "tap 200 -272";
            // Screens in order: at start, after two rights, after three lefts, after the pick at
            // 481 -285, and in the fight. Each arrow tap changes the plane shown at 0,-272.
            var screens = Screens(Play(Hangar, "screen", right, right, "screen", left, left, left, "screen", "tap 481 -285", "screen", Back, Fight, "screen"));

            Assert.Contains("Sopwith Camel", Texts(screens[0]));
            Assert.Equal((0, -272), Where(screens[0], "camel")[0]);
            Assert.Equal((0, -272), Where(screens[1], "gothaOma")[0]);
            Assert.Equal((0, -272), Where(screens[2], "zero")[0]);
            Assert.Contains("Mitsubishi Zero", Texts(screens[3]));
            Assert.Single(Where(screens[4], "zero"));
            // The Zero starts its fight with 50 rounds instead of 85, and at full life.
            Assert.Contains("50", Texts(screens[4]));
            Assert.Contains("ProgressBar 10/10 ", screens[4]);
        }

        [Fact]
        public void HallOfFameKeepsTheTenBestScoresBetweenRunsHighestFirst()
        {
            // Twelve scores plus the 0 saved by the back button are recorded, but only the ten
            // best, 12 down to 3, are shown.
            Play(() => Enumerable.Range(1, 12).ToList().ForEach(Game.AddHighscore), Fight, "back");
            var screens = Screens(Play(HallOfFame, "screen", Back, "screen"));

            // Scores sit at x 473, highest first at y 60 and each next one 40 lower: 12 at 60, 3
            // at -300.
            var scores = Enumerable.Range(3, 10).Reverse().Select(s => Where(screens[0], $"\"{s}\"").Single(p => p.X == 473).Y);
            Assert.Equal(Enumerable.Range(0, 10).Select(i => 60 - 40 * i), scores);
            Assert.DoesNotContain(Where(screens[0], "\"2\""), p => p.X == 473);
            // Rank 1 sits in the -223 column on the first row.
            Assert.Contains((-223, 60), Where(screens[0], "\"1\""));
            Assert.Contains("Taisteluun", Texts(screens[1]));
        }

        [Fact]
        public void ExitEndsTheProgram()
        {
            // Nothing but the music line is printed, because the program ends before the screen
            // command is read.
            Assert.Equal("music sotilaspoika\n", Play(Exit, "screen"));
        }
    }
}
