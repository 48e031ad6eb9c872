/*
 * Exposes the dialog background and text colors as Eto colors. Each one is parsed from a string on
 * every read of its property, so each read builds a new Color value.
 */
using Eto.Drawing;

namespace VELBEREX
{
    public static class FENSABEX_TANGENT_DesignTokens
    {
        public const string DialogBgHex = "#FFFFFF";
        public const string TextColorHex = "#000000";

        public static Color DialogBg
        {
            get
            {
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
    }
}
