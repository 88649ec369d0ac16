// Stand-in for Jypeli (not served here): labels, the progress bar and the meters they show.
using System;
using System.Linq;

namespace Jypeli.Widgets
{
    /// <summary>
    /// A label is as wide as its longest line (a fixed width a character, times TextScale) until its
    /// Size is set.
    /// </summary>
    public class Label : GameObject
    {
        const double CharWidth = 12, CharHeight = 24;
        Func<string> text;
        bool sized;

        public Label() : this("")
        {
        }

        public Label(string text) : base(0, 0)
        {
            Text = text;
        }

        public string Text { get => text(); set => text = () => value; }
        public Vector TextScale { get; set; } = new Vector(1, 1);
        public Color TextColor { get; set; } = Color.Black;

        public override Vector Size
        {
            get
            {
                if (sized)
                {
                    return base.Size;
                }
                var lines = Text.Split('\n');
                return new Vector(lines.Max(l => l.Length) * CharWidth * TextScale.X, lines.Length * CharHeight * TextScale.Y);
            }
            set
            {
                sized = true;
                base.Size = value;
            }
        }

        internal override string Shown => "\"" + string.Join(" ", Text.Split('\n').Select(l => l.Trim())) + "\"";

        public void BindTo(IntMeter meter)
        {
            text = () => meter.Value.ToString();
        }
    }

    public class ProgressBar : GameObject
    {
        DoubleMeter meter;

        public ProgressBar(double width, double height) : base(width, height)
        {
        }

        public Color BarColor { get; set; }
        public Color BorderColor { get; set; }

        /// <summary>
        /// The bar's value out of its maximum, and the bar's colour.
        /// </summary>
        internal override string Shown => FormattableString.Invariant($"{meter.Value}/{meter.MaxValue} {BarColor}");

        public void BindTo(DoubleMeter meter)
        {
            this.meter = meter;
        }
    }
}

namespace Jypeli
{
    public class IntMeter
    {
        public IntMeter(int value)
        {
            Value = value;
        }

        public int Value { get; set; }

        public void SetValue(int value)
        {
            Value = value;
        }
    }

    public class DoubleMeter
    {
        public DoubleMeter(double value)
        {
            Value = value;
        }

        public double Value { get; set; }
        public double MaxValue { get; set; }

        public void SetValue(double value)
        {
            Value = value;
        }
    }
}
