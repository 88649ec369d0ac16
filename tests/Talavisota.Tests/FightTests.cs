/*
 * Drives fights through the Phone harness and checks what each "screen" command prints: HUD
 * labels, object names and positions, plus the sound and music lines. Each test lists typed
 * commands and in-between actions, runs the whole program once per Play call, then reads numbers
 * out of the captured screens with the regex helpers here and in Phone. Actions call into the
 * running game through Game to place enemies, crates or hits exactly where a test needs them. This
 * avoids waiting for the game to spawn them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Jypeli;
using Xunit;

namespace Talavisota.Tests
{
    public class FightTests : Phone
    {
        /// <summary>
        /// The HUD labels are told apart only by their x coordinate: score at -834 (it can go
        /// negative), ammo at -670 and bombs at -517. If the label is absent, int.Parse gets an
        /// empty string and throws, failing the test.
        /// </summary>
        static int Score(string screen) => int.Parse(Regex.Match(screen, "^Label \"(-?\\d+)\" at -834,", RegexOptions.Multiline).Groups[1].Value);
        static int Ammo(string screen) => int.Parse(Regex.Match(screen, "^Label \"(\\d+)\" at -670,", RegexOptions.Multiline).Groups[1].Value);
        static int Bombs(string screen) => int.Parse(Regex.Match(screen, "^Label \"(\\d+)\" at -517,", RegexOptions.Multiline).Groups[1].Value);
        /// <summary>
        /// Returns the life bar's value and colour together, such as "10/10 JungleGreen".
        /// </summary>
        static string Life(string screen) => Regex.Match(screen, "^ProgressBar (\\S+ \\S+) at", RegexOptions.Multiline).Groups[1].Value;
        /// <summary>
        /// Counts lines that equal line exactly. Because line becomes part of a regex pattern, the
        /// texts passed here are plain words.
        /// </summary>
        static int Count(string output, string line) => Regex.Matches(output, "^" + line + "$", RegexOptions.Multiline).Count;

        /// <summary>
        /// Places an enemy relative to the plane's current position, so (370, 0) puts it 370 units
        /// to the right at the same height.
        /// </summary>
        static void Enemy(double dx, double dy)
        {
            Game.CreateEnemy(Game.fighter.X + dx, Game.fighter.Y + dy, 10);
        }

        static void Crate(string image, string tag, double x, double y)
        {
            // The game's private consumable list is read by reflection and handed to
            // CreateCarePackage together with the crate's image and tag.
            var crates = (List<PhysicsObject>)typeof(TalavisotaGame).GetField("consumable", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game);
            Game.CreateCarePackage(x, y, Jypeli.Game.LoadImage(image), crates, tag);
        }

        [Fact]
        public void FightShowsTheScrollingSceneTheHudTheControlsAndThePlane()
        {
            string output = Play(Fight, "screen", "wait 0.5", "screen");

            Assert.Contains("music omakone", output);
            var screens = Screens(output);
            // The scenery scrolls 30 units in half a second: the first copy moves from 0 to -30,
            // and a second copy, one 1920 width further on, appears at 1890.
            Assert.Equal((0, 0), Where(screens[0], "sceneTalvi1920").Single());
            Assert.Equal(new[] { -30, 1890 }, Where(screens[1], "sceneTalvi1920").Select(p => p.X));
            Assert.Single(Where(screens[0], "hud2"));
            // A fight starts with score 0, 85 rounds, 5 bombs and a full green life bar.
            Assert.Equal((0, 85, 5, "10/10 JungleGreen"), (Score(screens[0]), Ammo(screens[0]), Bombs(screens[0]), Life(screens[0])));
            foreach (var control in new[] { "pommiPainike", "ammuPainike", "ohjausPainike", "soundEnabled", "camel" })
            {
                Assert.Single(Where(screens[0], control));
            }
        }

        [Fact]
        public void ClimbControlLiftsThePlaneWhichSinksLandsAndTakesOffAgain()
        {
            var screens = Screens(Play(Fight, Climb + "0.3", "screen", "wait 0.3", "screen", "wait 0.5", "screen"));
            var landing = Screens(Play(Fight, Land(), "screen", "wait 2", "screen", Climb + "0.3", "screen"));

            // Six heights: three from climbing and then coasting, three from landing, resting and
            // taking off again.
            var heights = screens.Concat(landing).Select(s => Where(s, "camel").Single().Y).ToArray();
            Assert.True(heights[0] > 50 && heights[1] > heights[0] && heights[2] < heights[1], string.Join(",", heights));
            // -458 is the resting height on the ground and holds through a 2 s wait. A slow
            // landing does not end the fight, as the absent "Peli" text confirms.
            Assert.Equal(-458, heights[3]);
            Assert.Equal(-458, heights[4]);
            Assert.True(heights[5] > -400, string.Join(",", heights));
            Assert.DoesNotContain("Peli", string.Concat(landing));
        }

        [Fact]
        public void CrashingIntoTheGroundOrAnEnemyOrLosingTheLastLifePointEndsTheFight()
        {
            // Each call takes one life point; nine calls leave 1/10.
            Action hit = () => Game.LessHitpoint(Game.fighter, new PhysicsObject(1, 1));
            // With no climb input, the plane falls to the ground within a second.
            string ground = Play(Fight, "wait 1", "screen");
            string enemy = Play(Fight, () => Enemy(200, 0), Hover(1.5), "screen");
            var shot = Screens(Play(Fight, () => Enumerable.Range(0, 9).ToList().ForEach(_ => hit()), "screen", hit, "screen"));

            Assert.Contains("Label \"Peli on ohi, ", Screens(ground)[0]);
            Assert.Contains("Label \"Peli on ohi, ", Screens(enemy)[0]);
            // At 1/10 the bar turns red, and the tenth hit ends the fight with a different message
            // from a crash.
            Assert.Equal("1/10 Red", Life(shot[0]));
            Assert.Contains("Label \"Peli päättyi, ", shot[1]);
        }

        [Fact]
        public void ShootingCostsARoundAndAHitEnemyBurnsFallsAndExplodesForAPoint()
        {
            // The enemy starts 370 units to the right at the plane's height, so a single shot hits
            // it.
            string output = Play(Fight, () => Enemy(370, 0), Shoot, Hover(0.6), "screen", Hover(1.9), "screen");

            var screens = Screens(output);
            // A shot gives one konari line and takes one round: 85 becomes 84.
            Assert.Equal(1, Count(output, "sound konari"));
            Assert.Equal(84, Ammo(screens[0]));
            // Shortly after the hit, the burning and smoke objects show. 1.9 s later they are
            // gone, one explosion has played and the score is 1.
            Assert.Matches("PhysicsObject ganim\\d ", screens[0]);
            Assert.Matches("PhysicsObject tummaAnim\\d ", screens[0]);
            Assert.DoesNotContain("ganim", screens[1]);
            Assert.Equal(1, Count(output, "sound explosion"));
            Assert.Equal(1, Score(screens[1]));
        }

        [Fact]
        public void AmmoWarnsAtFourteenStopsTheGunsAtNoneAndIsBackAfterAnAmmoCrateOrInANewFight()
        {
            // Each CheckGunCapacity call fires one round without the button, so fire(71) takes 85
            // down to 14.
            Action fire(int shots) => () => Enumerable.Range(0, shots).ToList().ForEach(_ => Game.CheckGunCapacity());
            string output = Play(Fight, fire(71), "screen", fire(14), Shoot, "screen", () => Crate("crate", "pack", -768, 0), "wait 0.1", Shoot, "screen");
            string newFight = Play(Fight, fire(85), "back", "tap 0 -45", Shoot, "screen");

            var screens = Screens(output);
            // At 14 rounds the warning appears. Fourteen more empty the gun, and the Shoot tap at
            // 0 then shows the out-of-ammo label instead.
            Assert.Contains("Label \"Varo! Ammukset ovat loppumassa!\"", screens[0]);
            Assert.Contains("Label \"AMMUKSET LOPPUIVAT\"", screens[1]);
            Assert.DoesNotContain("Varo!", screens[1]);
            // The ammo crate adds 15: 0 + 15 - 1 shot = 14, which matches 85 becoming 100 in the
            // crate test.
            Assert.Equal((0, 14), (Ammo(screens[1]), Ammo(screens[2])));
            // 71 + 14 rounds plus the one shot after the crate make 86; the Shoot at zero ammo
            // plays nothing. In the new fight, 85 + 1 = 86, and 84 left after one shot shows that
            // "Uusi taistelu" resets the ammo to 85.
            Assert.Equal(86, Count(output, "sound konari"));
            Assert.Equal(86, Count(newFight, "sound konari"));
            Assert.Equal(84, Ammo(Screens(newFight)[0]));
        }

        [Fact]
        public void BombFallsAndExplodesOnTheGroundDowningTheEnemiesNearIt()
        {
            // The enemy is low and to the right, so the falling bomb lands near it.
            string output = Play(Fight, () => Enemy(470, -350), Bomb, "screen", Hover(3), "screen");

            var screens = Screens(output);
            // The bomb is in the air right after the tap and one of five is used. The two
            // explosion lines fit the bomb's and the downed enemy's.
            Assert.Single(Where(screens[0], "pommi"));
            Assert.Equal(4, Bombs(screens[0]));
            Assert.Equal(2, Count(output, "sound explosion"));
            Assert.Equal(1, Score(screens[1]));
        }

        [Fact]
        public void BombOnAnEnemyDownsOnlyTheEnemiesNearItAndADownedOneScrollingOffScores()
        {
            // After a climb, three enemies are placed at different spots below the plane for the
            // bomb to fall among.
            string output = Play(Fight, Climb + "0.3", "wait 0.45", () =>
            {
                Enemy(70, -140);
                Enemy(-120, -250);
                Enemy(150, -650);
            }, Bomb, Hover(1), "screen", Hover(1), "screen");

            var screens = Screens(output);
            // One gotha stays intact while a downed one burns. A second later the two downed
            // enemies have scored 2.
            Assert.Single(Where(screens[0], "gotha"));
            Assert.Matches("PhysicsObject ganim\\d ", screens[0]);
            Assert.Equal(2, Score(screens[1]));
        }

        [Fact]
        public void EnemiesComeFromTheRightAndShootAndOneThatGetsAwayCostsAPoint()
        {
            // Once landed, the plane stands still while enemies arrive from the right.
            var landed = Screens(Play(Fight, Land(), "wait 4", "screen", "wait 0.5", "screen"));
            // The enemy to the right shoots once, costing a life point; the one placed at x -900
            // gets away, taking the score to -1.
            string output = Play(Fight, () => Enemy(370, 0), () => Game.CreateEnemy(-900, 300, 10), Hover(1.2), "screen");

            var before = Where(landed[0], "gotha");
            var after = Where(landed[1], "gotha");
            Assert.NotEmpty(before);
            // Each enemy moves 29 or 30 units left in 0.5 s at the same height, about the
            // scenery's 60 per second; whole-number positions allow either.
            Assert.All(before, p => Assert.Contains(after, q => q.Y == p.Y && p.X - q.X is 29 or 30));
            string screen = Screens(output)[0];
            Assert.Equal("9/10 JungleGreen", Life(screen));
            Assert.Equal(-1, Score(screen));
        }

        [Fact]
        public void CratesFloatDownOnParachutesAndCatchingThemRefillsAmmoLifeAndBombs()
        {
            // After 9.5 s a crate the game dropped shows with its para5 parachute, and a crate
            // placed at height 500 shows para1 to para4 within 0.3 s.
            var falling = Screens(Play(Fight, Hover(9.5), "screen", () => Crate("crate", "pack", 0, 500), Hover(0.3), "screen"));
            // One hit drops life to 9/10. Each crate is placed at -768,0, where the plane catches
            // it within one 0.017 s wait.
            string output = Play(Fight, () => Game.LessHitpoint(Game.fighter, new PhysicsObject(1, 1)), () => Crate("crate", "pack", -768, 0),
                "wait 0.017", () => Crate("crateHealth", "packHP", -768, 0), "wait 0.017", () => Crate("crateBomb", "packBomb", -768, 0), "wait 0.017", "screen");

            Assert.Matches("PhysicsObject crate\\w* at -\\d+,", falling[0]);
            Assert.Contains("PhysicsObject para5 ", falling[0]);
            Assert.Matches("PhysicsObject para[1-4] ", falling[1]);
            string screen = Screens(output)[0];
            // Ammo 85 + 15 = 100, life back to 10/10, bombs 5 + 2 = 7, and no crate or parachute
            // remains.
            Assert.Equal((100, "10/10 JungleGreen", 7), (Ammo(screen), Life(screen), Bombs(screen)));
            Assert.DoesNotMatch("crate|para", screen);
        }

        [Fact]
        public void BackButtonShowsTheScoreSavesItAndTheMenuStartsANewFightGoesToTheMenuOrGivesUp()
        {
            // Each of the two backs saves score 0, so Hall of Fame lists ranks 1 and 2. Tap 0 -140
            // falls inside "Päävalikko" at -154, and 0 -264 is "Luovuta".
            string output = Play(Fight, "back", "screen", "tap 0 -45", "screen", "back", "tap 0 -140", "screen", HallOfFame, "screen", "tap 0 -435", Fight, "back", "tap 0 -264", "screen");

            var screens = Screens(output);
            Assert.Matches("Label \"Sait pisteiksi 0\"", screens[0]);
            Assert.Matches("Label \"Uusi taistelu\" at 0,-45 .*\nLabel \"Päävalikko\" at 0,-154 .*\nLabel \"Luovuta\" at 0,-264 ", screens[0]);
            Assert.Single(Where(screens[1], "hud2"));
            // Three fights start, each printing its own music line.
            Assert.Equal(3, Count(output, "music omakone"));
            Assert.Contains("Label \"Taisteluun\"", screens[2]);
            Assert.Equal(new[] { (-223, 60), (-223, 20) }, Where(screens[3], "\"1\"").Concat(Where(screens[3], "\"2\"")).Where(p => p.X == -223));
            // There are only four screens: after "Luovuta" the program ends before the final
            // screen command is read.
            Assert.Equal(4, screens.Length);
        }
    }
}
