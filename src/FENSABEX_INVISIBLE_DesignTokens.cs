/*
 * Holds the dialog colours as hex strings, with Eto Color properties that parse those strings
 * again on every read.
 */
using Eto.Drawing;

namespace VELBEREX
{
    /// <summary>
    /// UI 設計令牌（Design Tokens）。
    /// </summary>
    public static class FENSABEX_INVISIBLE_DesignTokens
    {
        public const string DialogBgHex    = "#F0F0F0";
        public const string TextColorHex   = "#000000";
        public const string BtnWhiteHex    = "#FFFFFF";

        /// <summary>
        /// Each get calls Color.Parse on the constant, so callers receive a newly parsed value each
        /// time.
        /// </summary>
        public static Color DialogBg       => Color.Parse(DialogBgHex);
        public static Color TextColor      => Color.Parse(TextColorHex);
        public static Color BtnWhite       => Color.Parse(BtnWhiteHex);
    }
}
