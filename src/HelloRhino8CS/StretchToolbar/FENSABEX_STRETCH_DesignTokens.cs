/*
 * Supplies dialog background and text colors as Eto colors, each parsed from a string on first
 * read and then cached.
 */
using Eto.Drawing;

namespace VELBEREX
{
    public static class FENSABEX_STRETCH_DesignTokens
    {
        public const string DialogBgHex = "#FFFFFF";
        public const string TextColorHex = "#000000";

        private static Color? _dialogBg;
        private static Color? _textColor;

        public static Color DialogBg
        {
            // Color.Parse runs only while the field is null, so later reads reuse the stored
            // value.
            get { return _dialogBg ?? (_dialogBg = Color.Parse(ql.sc.Bu())).Value; }
        }

        public static Color TextColor
        {
            get { return _textColor ?? (_textColor = Color.Parse(ql.sc.BV())).Value; }
        }
    }
}
