/*
 * Supplies dialog colours that are parsed on first read and cached in nullable fields, so later
 * reads skip parsing.
 */
using Eto.Drawing;
using Eto.Forms;

namespace VELBEREX
{
    public static class FENSABEX_LAYER_DesignTokens
    {
        public const string DialogBgHex = "#FFFFFF";
        public const string TextColorHex = "#000000";

        private static Color? s_dialogBg;
        private static Color? s_textColor;

        /// <summary>
        /// HasValue is false only before the first read. That read stores the parsed colour, and
        /// every later read returns the stored value.
        /// </summary>
        public static Color DialogBg
        {
            get
            {
                if (!s_dialogBg.HasValue)
                {
                    s_dialogBg = Color.Parse(ql.sc.Bu());
                }
                return s_dialogBg.Value;
            }
        }

        public static Color TextColor
        {
            get
            {
                if (!s_textColor.HasValue)
                {
                    s_textColor = Color.Parse(ql.sc.BV());
                }
                return s_textColor.Value;
            }
        }
    }
}
