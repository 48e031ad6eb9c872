/*
 * Exposes the dialog's background and text colours as hex constants, parsed into Eto colours on
 * first read and cached in nullable fields.
 */
using Eto.Drawing;

namespace VELBEREX
{
    /// <summary>
    /// Design tokens for the FENSABEX_FREE dialog.
    /// </summary>
    public static class FENSABEX_FREE_DesignTokens
    {
        public const string DialogBgHex   = "#FFFFFF";
        public const string TextColorHex  = "#000000";

        private static Color? _dialogBg;
        private static Color? _textColor;

        /// <summary>
        /// Parses only on first access, and later reads return the cached value.
        /// </summary>
        public static Color DialogBg
        { get { if (!_dialogBg.HasValue)  _dialogBg  = Color.Parse(DialogBgHex);  return _dialogBg.Value; } }
        public static Color TextColor
        { get { if (!_textColor.HasValue) _textColor = Color.Parse(TextColorHex); return _textColor.Value; } }
    }
}
