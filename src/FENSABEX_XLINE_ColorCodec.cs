/*
 * Converts between six-digit RGB hex strings and System.Drawing colours, bridges those colours to
 * Eto, and recognises the BYLAYER colour token.
 */
using System;
using System.Drawing;

namespace VELBEREX
{
    /// <summary>
    /// 6-char RGB hex ↔ System.Drawing.Color.
    /// </summary>
    public static class FENSABEX_XLINE_ColorCodec
    {
        public static string ToHex(Color c)
        {
            // Alpha is dropped, so opaque red gives "FF0000".
            return string.Format("{0:X2}{1:X2}{2:X2}", c.R, c.G, c.B);
        }

        public static Color FromHex(string hex)
        {
            // Null, empty or wrong-length input, and any parse failure caught below, all fall back
            // to cyan instead of throwing.
            if (string.IsNullOrEmpty(hex) || hex.Length != 6) return Color.Cyan;
            try
            {
                int r = Convert.ToInt32(hex.Substring(0, 2), 16);
                int g = Convert.ToInt32(hex.Substring(2, 2), 16);
                int b = Convert.ToInt32(hex.Substring(4, 2), 16);
                return Color.FromArgb(r, g, b);
            }
            catch { return Color.Cyan; }
        }

        public static Eto.Drawing.Color ToEto(Color c)
        {
            // Alpha is carried over here, unlike in ToHex.
            return Eto.Drawing.Color.FromArgb(c.R, c.G, c.B, c.A);
        }

        /// <summary>
        /// Token "BYLAYER" — case-insensitive.
        /// </summary>
        public static bool IsByLayer(string colorToken)
        {
            return string.Equals(colorToken, "BYLAYER", StringComparison.OrdinalIgnoreCase);
        }
    }
}
