// Stand-in for Jypeli (not served here): the game, the physics game, the level, the screen and the
// data storage. The phone is standard input and output: each input line is a command (tap X Y,
// hold X Y S, back, wait S, screen) and game time passes only through them, in frames of 1/60 s.
// The screen command prints the renderer's view as text: one line an object.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Jypeli.Controls;

namespace Jypeli
{
    public class Game : Microsoft.Xna.Framework.Game
    {
        internal const double FrameTime = 1.0 / 60;
        internal static int Frame;
        internal readonly List<GameObject> Objects = new List<GameObject>();

        public Game()
        {
            Instance = this;
            Level = new Level(this);
            Frame = 0;
            Timer.Running.Clear();
            Animation.Playing.Clear();
            SoundEffect.MasterVolume = 1;
            MediaPlayer.IsMuted = false;
            MediaPlayer.Stop();
        }

        public static Game Instance { get; private set; }
        public static ScreenView Screen { get; } = new ScreenView();
        public static FileManager DataStorage { get; } = new FileManager();
        public Level Level { get; }
        public Camera Camera { get; } = new Camera();
        public TouchPanel TouchPanel { get; } = new TouchPanel();
        public PhoneBackButton PhoneBackButton { get; } = new PhoneBackButton();
        public Keyboard Keyboard { get; } = new Keyboard();
        /// <summary>
        /// IsFullScreen and IsMouseVisible are only stored in this stub and nothing reads them,
        /// whereas in Jypeli setting them changes the window and the mouse pointer.
        /// </summary>
        public bool IsFullScreen { get; set; }
        public bool IsMouseVisible { get; set; }

        public static Image LoadImage(string name)
        {
            return new Image(name, File.ReadAllBytes(ContentFile(name + ".png")));
        }

        public static SoundEffect LoadSoundEffect(string name)
        {
            // The bytes are read only so that a missing file throws here; they are then dropped,
            // and the returned effect keeps just the name.
            File.ReadAllBytes(ContentFile(name + ".wav"));
            return new SoundEffect(name);
        }

        internal static string ContentFile(string name)
        {
            return Path.Combine(AppContext.BaseDirectory, "Content", name);
        }

        public virtual void Begin()
        {
        }

        public void Add(GameObject obj, int layer = 0)
        {
            obj.game = this;
            obj.Layer = layer;
            Objects.Add(obj);
        }

        public void Remove(GameObject obj)
        {
            if (Objects.Remove(obj))
            {
                obj.game = null;
            }
        }

        public void ClearAll()
        {
            Objects.ForEach(o => o.game = null);
            Objects.Clear();
            TouchPanel.Clear();
            PhoneBackButton.Clear();
        }

        public void ClearTimers()
        {
            Timer.Running.Clear();
        }

        /// <summary>
        /// There is no dialog here: this does what the player's "yes" does.
        /// </summary>
        public void ConfirmExit()
        {
            Exit();
        }

        /// <summary>
        /// Runs act on each item of a snapshot of the list that is still in the list when its turn comes.
        /// </summary>
        internal static void Each<T>(List<T> list, Action<T> act)
        {
            foreach (var item in list.ToArray())
            {
                if (list.Contains(item))
                {
                    act(item);
                }
            }
        }

        protected override void Initialize()
        {
            Begin();
        }

        protected override bool Step()
        {
            string line = Console.ReadLine();
            if (line == null)
            {
                return false;
            }
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            double Number(int i) => double.Parse(words[i], CultureInfo.InvariantCulture);
            int Frames(double seconds) => (int)Math.Round(seconds / FrameTime);
            switch (words.FirstOrDefault())
            {
                case null:
                    break;
                case "tap":
                    RunFrames(1, new Touch(new Vector(Number(1), Number(2))), false);
                    break;
                case "hold":
                    RunFrames(Frames(Number(3)), new Touch(new Vector(Number(1), Number(2))), false);
                    break;
                case "back":
                    RunFrames(1, null, true);
                    break;
                case "wait":
                    RunFrames(Frames(Number(1)), null, false);
                    break;
                case "screen":
                    PrintScreen();
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
            return true;
        }

        void RunFrames(int count, Touch touch, bool back)
        {
            for (int i = 0; i < count && !Exiting; i++)
            {
                Frame++;
                if (touch != null)
                {
                    TouchPanel.Fire(touch, i == 0);
                }
                if (back)
                {
                    PhoneBackButton.Fire();
                }
                Each(Timer.Running, t => t.Update());
                UpdatePhysics();
                Each(Animation.Playing, a => a.Update());
            }
        }

        internal virtual void UpdatePhysics()
        {
        }

        void PrintScreen()
        {
            static int Whole(double v) => (int)Math.Round(v);
            foreach (var o in Objects.OrderBy(o => o.Layer))
            {
                if (o.IsVisible && Math.Abs(o.X) - o.Width / 2 < Screen.Width / 2 && Math.Abs(o.Y) - o.Height / 2 < Screen.Height / 2)
                {
                    Console.WriteLine($"{o.GetType().Name} {o.Shown} at {Whole(o.X)},{Whole(o.Y)} {Whole(o.Width)}x{Whole(o.Height)}");
                }
            }
        }
    }

    public class PhysicsGame : Game
    {
        readonly List<Action<PhysicsObject, PhysicsObject>> handlers = new List<Action<PhysicsObject, PhysicsObject>>();
        HashSet<(PhysicsObject, PhysicsObject)> touching = new HashSet<(PhysicsObject, PhysicsObject)>();

        public Vector Gravity { get; set; }

        public void AddCollisionHandler(PhysicsObject obj, object tag, Action<PhysicsObject, PhysicsObject> handler)
        {
            handlers.Add((a, b) =>
            {
                if (a == obj && Equals(b.Tag, tag))
                {
                    handler(a, b);
                }
            });
        }

        public void RemoveCollisionHandlers()
        {
            handlers.Clear();
        }

        internal override void UpdatePhysics()
        {
            var bodies = Objects.OfType<PhysicsObject>().ToList();
            foreach (var body in bodies.Where(b => !b.IsStatic))
            {
                Move(body, bodies);
            }
            var started = new List<(PhysicsObject, PhysicsObject)>();
            var now = new HashSet<(PhysicsObject, PhysicsObject)>();
            for (int i = 0; i < bodies.Count; i++)
            {
                for (int j = i + 1; j < bodies.Count; j++)
                {
                    var pair = bodies[i].Id < bodies[j].Id ? (bodies[i], bodies[j]) : (bodies[j], bodies[i]);
                    if (Touching(pair.Item1, pair.Item2) && now.Add(pair) && !touching.Contains(pair))
                    {
                        started.Add(pair);
                    }
                }
            }
            touching = now;
            foreach (var (a, b) in started)
            {
                if (a.IsAddedToGame && b.IsAddedToGame)
                {
                    Each(handlers, h => h(a, b));
                    Each(handlers, h => h(b, a));
                }
            }
        }

        void Move(PhysicsObject body, List<PhysicsObject> bodies)
        {
            if (!body.IgnoresGravity)
            {
                body.Velocity += Gravity * FrameTime;
            }
            var step = body.Velocity * FrameTime;
            if (body.Target is Vector target && (target - body.Position).Magnitude <= step.Magnitude)
            {
                body.Position = target;
                body.Velocity = Vector.Zero;
                body.Target = null;
                return;
            }
            var before = body.Position;
            body.Position += step;
            if (body.CanRotate)
            {
                body.Angle = Angle.FromDegrees(body.Angle.Degrees + body.AngularVelocity * FrameTime * 180 / Math.PI);
            }
            foreach (var wall in bodies)
            {
                // Only static walls push a body back in this stub: two moving bodies pass through
                // each other, and their overlap is only reported to the collision handlers. A body
                // that hits a wall is also set flush and stopped dead, with no bounce. Jypeli's
                // physics engine resolves collisions between moving bodies too, and bounces them
                // using Mass and Restitution.
                if (wall.IsStatic && !wall.IgnoresCollisionResponse && !body.IgnoresCollisionResponse
                    && Touching(body, wall) && !Overlap(before, body, wall, -1e-6))
                {
                    PutBack(body, before, wall);
                }
            }
        }

        /// <summary>
        /// Puts the body against the face of the wall that it came through, and stops it.
        /// </summary>
        static void PutBack(PhysicsObject body, Vector before, PhysicsObject wall)
        {
            if (Math.Abs(before.Y - wall.Y) >= (body.Height + wall.Height) / 2 - 1e-6)
            {
                if (before.Y > wall.Y)
                {
                    body.Bottom = wall.Top;
                }
                else
                {
                    body.Top = wall.Bottom;
                }
            }
            else if (before.X < wall.X)
            {
                body.Right = wall.Left;
            }
            else
            {
                body.Left = wall.Right;
            }
            body.Velocity = Vector.Zero;
        }

        static bool Touching(PhysicsObject a, PhysicsObject b)
        {
            return !(a.IsStatic && b.IsStatic)
                && (a.CollisionIgnoreGroup == 0 || a.CollisionIgnoreGroup != b.CollisionIgnoreGroup)
                && Overlap(a.Position, a, b, 1e-6);
        }

        /// <summary>
        /// Whether a's box at the given position overlaps b's, grown by margin on each side.
        /// </summary>
        static bool Overlap(Vector position, GameObject a, GameObject b, double margin)
        {
            return Math.Abs(position.X - b.X) <= (a.Width + b.Width) / 2 + margin
                && Math.Abs(position.Y - b.Y) <= (a.Height + b.Height) / 2 + margin;
        }
    }

    public class ScreenView
    {
        /// <summary>
        /// The screen is fixed at 1920 by 1080 in this stub, whatever the device, whereas in Jypeli
        /// the screen's size follows the actual display.
        /// </summary>
        public Vector Size { get; set; } = new Vector(1920, 1080);
        public double Width => Size.X;
        public double Height => Size.Y;
        public Vector Center => Vector.Zero;
    }

    public class Camera
    {
        /// <summary>
        /// The text listing shows the level at its own coordinates, so there is nothing to zoom.
        /// </summary>
        public void ZoomToLevel()
        {
        }
    }

    public class Surfaces
    {
        public PhysicsObject Left, Right, Top, Bottom;
    }

    public class Level
    {
        const double WallThickness = 50;
        readonly Game game;

        internal Level(Game game)
        {
            this.game = game;
        }

        public Vector Size { get; set; } = Game.Screen.Size;
        public double Left => -Size.X / 2;
        public double Right => Size.X / 2;
        public double Top => Size.Y / 2;
        public double Bottom => -Size.Y / 2;
        public Vector Center => Vector.Zero;

        public Surfaces CreateBorders()
        {
            double t = WallThickness;
            return new Surfaces
            {
                Left = Wall(Left - t / 2, 0, t, Size.Y, true),
                Right = Wall(Right + t / 2, 0, t, Size.Y, true),
                Top = Wall(0, Top + t / 2, Size.X + 2 * t, t, true),
                Bottom = CreateBottomBorder(0, true),
            };
        }

        public PhysicsObject CreateBottomBorder(double restitution, bool isVisible)
        {
            var wall = Wall(0, Bottom - WallThickness / 2, Size.X + 2 * WallThickness, WallThickness, isVisible);
            // The stub's physics never reads Restitution, so this border stops bodies dead
            // whatever value is given.
            wall.Restitution = restitution;
            return wall;
        }

        PhysicsObject Wall(double x, double y, double width, double height, bool isVisible)
        {
            var wall = new PhysicsObject(width, height) { Position = new Vector(x, y), IsVisible = isVisible };
            wall.MakeStatic();
            game.Add(wall);
            return wall;
        }
    }

    /// <summary>
    /// Saves objects as XML files in a folder of the game's own under the user's data folder, so they
    /// last between runs.
    /// </summary>
    public class FileManager
    {
        static string PathOf(string fileName)
        {
            string data = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
            return Path.Combine(Directory.CreateDirectory(Path.Combine(data, Game.Instance.GetType().Name)).FullName, fileName);
        }

        public void Save<T>(T obj, string fileName)
        {
            using var file = File.Create(PathOf(fileName));
            new XmlSerializer(typeof(T)).Serialize(file, obj);
        }

        public T TryLoad<T>(T obj, string fileName)
        {
            string path = PathOf(fileName);
            if (!File.Exists(path))
            {
                return obj;
            }
            using var file = File.OpenRead(path);
            return (T)new XmlSerializer(typeof(T)).Deserialize(file);
        }
    }
}
