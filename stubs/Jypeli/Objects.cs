// Stand-in for Jypeli (not served here): vectors, angles, colours, images, animations and the game's
// objects. An object's box is its position and size; rotation does not change it.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;

namespace Jypeli
{
    public struct Vector
    {
        public static readonly Vector Zero = new Vector(0, 0);
        public double X, Y;

        public Vector(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double Magnitude => Math.Sqrt(X * X + Y * Y);

        public static Vector operator +(Vector a, Vector b) => new Vector(a.X + b.X, a.Y + b.Y);
        public static Vector operator -(Vector a, Vector b) => new Vector(a.X - b.X, a.Y - b.Y);
        public static Vector operator *(Vector v, double k) => new Vector(v.X * k, v.Y * k);
        public static Vector operator /(Vector v, double k) => new Vector(v.X / k, v.Y / k);
    }

    public struct Angle
    {
        public double Degrees;

        public static Angle FromDegrees(double degrees)
        {
            return new Angle { Degrees = degrees };
        }
    }

    public readonly struct Color
    {
        /// <summary>
        /// A colour in this stub is only its name, which the screen listing prints, whereas
        /// Jypeli's colours carry red, green, blue and alpha components.
        /// </summary>
        public static readonly Color White = new Color("White"), Black = new Color("Black"), Red = new Color("Red"),
            DarkRed = new Color("DarkRed"), Transparent = new Color("Transparent"), JungleGreen = new Color("JungleGreen");
        readonly string name;

        Color(string name)
        {
            this.name = name;
        }

        public override string ToString() => name;
    }

    public enum Shape { Rectangle, Circle }

    /// <summary>
    /// An image from the game's Content folder: its name, and its size read from the PNG header.
    /// </summary>
    public class Image
    {
        public readonly string Name;
        public readonly double Width, Height;

        internal Image(string name, byte[] png)
        {
            Name = name;
            Width = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16));
            Height = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20));
        }
    }

    public class Animation
    {
        internal static readonly List<Animation> Playing = new List<Animation>();
        internal readonly Image[] Frames;
        int frame, times;
        double time;

        public Animation(Image[] frames)
        {
            Frames = frames;
        }

        public double FPS { get; set; } = 10;
        public bool IsPlaying { get; private set; }
        public Image CurrentFrame => Frames[frame];

        /// <summary>
        /// Plays the frames over and over.
        /// </summary>
        public void Start()
        {
            Start(int.MaxValue);
        }

        /// <summary>
        /// Plays the frames the given number of times and stops on the last one.
        /// </summary>
        public void Start(int times)
        {
            this.times = times;
            time = frame = 0;
            IsPlaying = true;
            if (!Playing.Contains(this))
            {
                Playing.Add(this);
            }
        }

        internal void Update()
        {
            time += Game.FrameTime;
            int shown = (int)(time * FPS + 1e-9);
            frame = shown % Frames.Length;
            if (shown / Frames.Length >= times)
            {
                frame = Frames.Length - 1;
                IsPlaying = false;
                Playing.Remove(this);
            }
        }
    }

    public class GameObject
    {
        static int created;
        internal readonly int Id = ++created;
        internal Game game;
        internal int Layer;
        Vector size;
        Image image;

        public GameObject(double width, double height)
        {
            size = new Vector(width, height);
        }

        public virtual Vector Size { get => size; set => size = value; }
        public double Width => Size.X;
        public double Height => Size.Y;
        public Vector Position { get; set; }
        /// <summary>
        /// The stub has no parent objects, so the absolute position always equals Position, whereas
        /// in Jypeli it also takes in the positions of any parent objects.
        /// </summary>
        public Vector AbsolutePosition => Position;
        public double X { get => Position.X; set => Position = new Vector(value, Y); }
        public double Y { get => Position.Y; set => Position = new Vector(X, value); }
        public double Left { get => X - Width / 2; set => X = value + Width / 2; }
        public double Right { get => X + Width / 2; set => X = value - Width / 2; }
        public double Top { get => Y + Height / 2; set => Y = value - Height / 2; }
        public double Bottom { get => Y - Height / 2; set => Y = value + Height / 2; }
        public Animation Animation { get; set; }
        public Color Color { get; set; } = Color.White;
        public bool IsVisible { get; set; } = true;
        public object Tag { get; set; } = "";
        public Angle Angle { get; set; }
        public bool IsAddedToGame => game != null;
        public bool IsDestroyed { get; private set; }

        /// <summary>
        /// The image is shown from now on, in place of any animation.
        /// </summary>
        public Image Image
        {
            get => image;
            set
            {
                image = value;
                Animation = null;
            }
        }

        /// <summary>
        /// What the screen listing shows of the object.
        /// </summary>
        internal virtual string Shown => Animation?.CurrentFrame.Name ?? Image?.Name ?? Color.ToString();

        public void Destroy()
        {
            IsDestroyed = true;
            game?.Remove(this);
        }
    }

    public class PhysicsObject : GameObject
    {
        internal bool IsStatic;
        internal Vector? Target;

        public PhysicsObject(double width, double height) : base(width, height)
        {
        }

        public PhysicsObject(Animation animation) : base(animation.Frames[0].Width, animation.Frames[0].Height)
        {
            Animation = animation;
        }

        /// <summary>
        /// Shape is only stored in this stub, and collisions always use the object's box, even for
        /// a Circle, unlike Jypeli's physics.
        /// </summary>
        public Shape Shape { get; set; }
        public Vector Velocity { get; set; }
        public double Mass { get; set; } = 1;
        public double Restitution { get; set; }
        public int CollisionIgnoreGroup { get; set; }
        public bool IgnoresGravity { get; set; }
        public bool IgnoresCollisionResponse { get; set; }
        public bool CanRotate { get; set; } = true;
        public bool RotateImage { get; set; } = true;
        public double AngularVelocity { get; set; }
        /// <summary>
        /// MaxAngularVelocity is only stored in this stub, and Move never limits AngularVelocity
        /// with it.
        /// </summary>
        public double MaxAngularVelocity { get; set; }

        public void Hit(Vector impulse)
        {
            Velocity += impulse / Mass;
        }

        public void Move(Vector velocity)
        {
            Velocity = velocity;
        }

        public void StopHorizontal()
        {
            Velocity = new Vector(0, Velocity.Y);
        }

        public void MakeStatic()
        {
            IsStatic = true;
            Velocity = Vector.Zero;
        }

        /// <summary>
        /// Heads for the point at the given speed; on reaching it, the object stops there.
        /// </summary>
        public void MoveTo(Vector point, double speed)
        {
            Target = point;
            var way = point - Position;
            Velocity = way.Magnitude == 0 ? Vector.Zero : way * (speed / way.Magnitude);
        }
    }
}
