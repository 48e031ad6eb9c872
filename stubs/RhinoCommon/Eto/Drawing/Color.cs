// Stand-in for Eto.Drawing's Color and Colors (not the real library).
using System;
using System.Globalization;

namespace Eto.Drawing
{
    public struct Color : IEquatable<Color>
    {
        public float A, R, G, B;

        public Color(float red, float green, float blue, float alpha = 1f) { R = red; G = green; B = blue; A = alpha; }

        public int Ab { get => (int)Math.Round(A * 255); set => A = value / 255f; }
        public int Rb { get => (int)Math.Round(R * 255); set => R = value / 255f; }
        public int Gb { get => (int)Math.Round(G * 255); set => G = value / 255f; }
        public int Bb { get => (int)Math.Round(B * 255); set => B = value / 255f; }

        public static Color FromArgb(int red, int green, int blue, int alpha = 255) => new Color(red / 255f, green / 255f, blue / 255f, alpha / 255f);
        public int ToArgb() => (Ab << 24) | (Rb << 16) | (Gb << 8) | Bb;

        /// <summary>Parses #RGB, #RRGGBB or #AARRGGBB.</summary>
        public static bool TryParse(string value, out Color color)
        {
            color = default;
            if (string.IsNullOrEmpty(value)) return false;
            string s = value.Trim().TrimStart('#');
            if (s.Length == 3) s = string.Concat(s[0], s[0], s[1], s[1], s[2], s[2]);
            if ((s.Length != 6 && s.Length != 8) || !uint.TryParse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint v)) return false;
            int a = s.Length == 8 ? (int)(v >> 24) & 0xFF : 255;
            color = FromArgb((int)(v >> 16) & 0xFF, (int)(v >> 8) & 0xFF, (int)v & 0xFF, a);
            return true;
        }

        public static Color Parse(string value) => TryParse(value, out var c) ? c : throw new FormatException("Bad colour: " + value);

        public string ToHex(bool includeAlpha = true) =>
            includeAlpha ? $"#{Ab:X2}{Rb:X2}{Gb:X2}{Bb:X2}" : $"#{Rb:X2}{Gb:X2}{Bb:X2}";

        public bool Equals(Color other) => ToArgb() == other.ToArgb();
        public override bool Equals(object obj) => obj is Color c && Equals(c);
        public override int GetHashCode() => ToArgb();
        public override string ToString() => ToHex();
    }

    public static class Colors
    {
        public static Color White => Color.FromArgb(255, 255, 255);
        public static Color Black => Color.FromArgb(0, 0, 0);
        public static Color Red => Color.FromArgb(255, 0, 0);
    }
}
