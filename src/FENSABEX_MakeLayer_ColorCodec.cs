/*
 * Converts between color text and System.Drawing.Color. TryParse takes either three
 * comma-separated integers from 0 to 255 or six hex digits after any leading prefix is removed,
 * and returns false with Color.Black on bad input. ToHex formats the color's red, green and blue
 * components through a format string.
 */
using System;
using System.Drawing;
using System.Globalization;

namespace VELBEREX
{
    public static class FENSABEX_MakeLayer_ColorCodec
    {
        public static bool TryParse(string s, out Color c)
        {
            c = Color.Black;
            if (string.IsNullOrWhiteSpace(s)) return false;
            string t = s.Trim();

            int r, g, b;
            if (t.Contains(ql.sc.af()))
            {
                // Requires exactly three parts, each a trimmed integer in 0–255. "12, 34, 56"
                // gives red 12, green 34, blue 56, while "12,34" or "1,2,300" fails.
                var parts = t.Split(',');
                if (parts.Length != 3) return false;
                if (!int.TryParse(parts[0].Trim(), out r)) return false;
                if (!int.TryParse(parts[1].Trim(), out g)) return false;
                if (!int.TryParse(parts[2].Trim(), out b)) return false;
                if (r < 0 || r > 255 || g < 0 || g > 255 || b < 0 || b > 255) return false;
                c = Color.FromArgb(r, g, b);
                return true;
            }

            // hex
            if (t.StartsWith(ql.sc.FU())) t = t.Substring(1);
            // Exactly six characters must remain, parsed as hex under the invariant culture; six
            // hex digits always fit in an int.
            if (t.Length != 6) return false;
            int v;
            if (!int.TryParse(t, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out v)) return false;
            // Takes one byte per channel: for 1A2B3C, v is 0x1A2B3C, so r is 0x1A (26), g is 0x2B
            // (43) and b is 0x3C (60).
            r = (v >> 16) & 0xFF;
            g = (v >> 8) & 0xFF;
            b = (v >> 0) & 0xFF;
            c = Color.FromArgb(r, g, b);
            return true;
        }

        public static string ToHex(Color c)
        {
            return string.Format(ql.sc.Md(), c.R, c.G, c.B);
        }
    }
}
