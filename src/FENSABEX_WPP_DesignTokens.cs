/*
 * Provides background, text, cyan and red colors as Eto colors, each parsed from a string on every
 * read of its property. Hex string constants sit alongside them as plain public values.
 */
using Eto.Drawing;

namespace VELBEREX
{
    public static class FENSABEX_WPP_DesignTokens
    {
        public const string DialogBgHex = "#FFFFFF";
        public const string TextColorHex = "#000000";
        public const string CyanHex = "#00FFFF";
        public const string RedHex = "#FF0000";

        public static Color DialogBg
        {
            get
            {
                // The parse runs again on each access instead of being cached, so callers that
                // read in a loop pay that cost on every read.
                return Color.Parse(ql.sc.Bu());
            }
        }

        public static Color TextColor
        {
            get
            {
                return Color.Parse(ql.sc.BV());
            }
        }

        public static Color Cyan
        {
            get
            {
                // The cyan and red properties follow the same per-read parsing as the other two,
                // so all four behave alike.
                return Color.Parse(ql.sc.bI());
            }
        }

        public static Color Red
        {
            get
            {
                return Color.Parse(ql.sc.ld());
            }
        }
    }
}
