// Stand-in for Xamarin.Forms: colors.
using System;
using System.Globalization;

namespace Xamarin.Forms
{
    public struct Color
    {
        readonly bool isDefault;

        public static readonly Color Default = new Color(-1, -1, -1, -1, true);
        /// <summary>
        /// Accent is a fixed value in this stub, whereas in Xamarin.Forms the platform sets it
        /// during startup.
        /// </summary>
        public static readonly Color Accent = FromRgb(0x33, 0xB5, 0xE5);
        public static readonly Color Black = FromUint(0xFF000000);
        public static readonly Color Blue = FromUint(0xFF0000FF);
        public static readonly Color Brown = FromUint(0xFFA52A2A);
        public static readonly Color CadetBlue = FromUint(0xFF5F9EA0);
        public static readonly Color Chocolate = FromUint(0xFFD2691E);
        public static readonly Color Crimson = FromUint(0xFFDC143C);
        public static readonly Color DarkGoldenrod = FromUint(0xFFB8860B);
        public static readonly Color DarkGray = FromUint(0xFFA9A9A9);
        public static readonly Color DarkRed = FromUint(0xFF8B0000);
        public static readonly Color DimGray = FromUint(0xFF696969);
        public static readonly Color Firebrick = FromUint(0xFFB22222);
        public static readonly Color Gainsboro = FromUint(0xFFDCDCDC);
        public static readonly Color Gold = FromUint(0xFFFFD700);
        public static readonly Color Goldenrod = FromUint(0xFFDAA520);
        public static readonly Color Gray = FromUint(0xFF808080);
        public static readonly Color Green = FromUint(0xFF008000);
        public static readonly Color LightGray = FromUint(0xFFD3D3D3);
        public static readonly Color LightSlateGray = FromUint(0xFF778899);
        public static readonly Color Orange = FromUint(0xFFFFA500);
        public static readonly Color PaleGoldenrod = FromUint(0xFFEEE8AA);
        public static readonly Color Red = FromUint(0xFFFF0000);
        public static readonly Color Silver = FromUint(0xFFC0C0C0);
        public static readonly Color Transparent = FromUint(0x00FFFFFF);
        public static readonly Color White = FromUint(0xFFFFFFFF);
        public static readonly Color WhiteSmoke = FromUint(0xFFF5F5F5);
        public static readonly Color Yellow = FromUint(0xFFFFFF00);

        Color(double r, double g, double b, double a, bool isDefault)
        {
            R = r;
            G = g;
            B = b;
            A = a;
            this.isDefault = isDefault;
        }

        public Color(double r, double g, double b, double a) : this(Clamp(r), Clamp(g), Clamp(b), Clamp(a), false)
        {
        }

        public Color(double r, double g, double b) : this(r, g, b, 1)
        {
        }

        public Color(double value) : this(value, value, value, 1)
        {
        }

        public double R { get; }
        public double G { get; }
        public double B { get; }
        public double A { get; }
        public bool IsDefault => isDefault;

        static double Clamp(double v) => v < 0 ? 0 : v > 1 ? 1 : v;

        public static Color FromRgb(int r, int g, int b) => FromRgba(r, g, b, 255);

        public static Color FromRgb(double r, double g, double b) => new Color(r, g, b, 1);

        public static Color FromRgba(int r, int g, int b, int a) => new Color(r / 255d, g / 255d, b / 255d, a / 255d);

        public static Color FromRgba(double r, double g, double b, double a) => new Color(r, g, b, a);

        public static Color FromUint(uint argb) =>
            FromRgba((int)((argb >> 16) & 0xff), (int)((argb >> 8) & 0xff), (int)(argb & 0xff), (int)(argb >> 24));

        public static Color FromHex(string hex)
        {
            if (hex == null || hex.Length < 3)
                return Default;
            var s = hex.Trim().TrimStart('#');
            int Digit(int i) => int.Parse(s[i].ToString(), NumberStyles.HexNumber);
            int Pair(int i) => int.Parse(s.Substring(i, 2), NumberStyles.HexNumber);
            try
            {
                switch (s.Length)
                {
                    case 3: return FromRgb(Digit(0) * 17, Digit(1) * 17, Digit(2) * 17);
                    case 4: return FromRgba(Digit(1) * 17, Digit(2) * 17, Digit(3) * 17, Digit(0) * 17);
                    case 6: return FromRgb(Pair(0), Pair(2), Pair(4));
                    case 8: return FromRgba(Pair(2), Pair(4), Pair(6), Pair(0));
                    default: return Default;
                }
            }
            catch (FormatException)
            {
                return Default;
            }
        }

        public static implicit operator System.Drawing.Color(Color color) => color.isDefault
            ? System.Drawing.Color.Empty
            : System.Drawing.Color.FromArgb((int)Math.Round(color.A * 255), (int)Math.Round(color.R * 255), (int)Math.Round(color.G * 255), (int)Math.Round(color.B * 255));

        public static implicit operator Color(System.Drawing.Color color) => color.IsEmpty ? Default : FromRgba(color.R, color.G, color.B, color.A);

        public static bool operator ==(Color a, Color b) => a.Equals(b);

        public static bool operator !=(Color a, Color b) => !a.Equals(b);

        public override bool Equals(object obj) =>
            obj is Color c && c.isDefault == isDefault && c.R == R && c.G == G && c.B == B && c.A == A;

        public override int GetHashCode() => (R, G, B, A, isDefault).GetHashCode();

        /// <summary>
        /// This stub prints only A, R, G and B, while the Xamarin.Forms ToString also appends Hue,
        /// Saturation and Luminosity.
        /// </summary>
        public override string ToString() => isDefault ? "[Color: Default]"
            : string.Format(CultureInfo.InvariantCulture, "[Color: A={0}, R={1}, G={2}, B={3}]", A, R, G, B);
    }
}
