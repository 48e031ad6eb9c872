using Rhino;
using Rhino.Commands;
using Rhino.UI;
using Rhino.Input;
using Rhino.Geometry;
using Rhino.DocObjects;
using Rhino.Display;
using Eto.Forms;
using Eto.Drawing;
using Color = System.Drawing.Color;

namespace VELBEREX
{
    /// <summary>
    /// FENSABEX_EM_DesignTokens — кольорові токени діалогів: фон і колір тексту.
    /// Eto-кольори розбираються з рядків при першому зверненні та кешуються.
    /// </summary>
    public static class FENSABEX_EM_DesignTokens
    {
        public const string DialogBgHex = "#FFFFFF";
        public const string TextColorHex = "#000000";
        /// <summary>
        /// Null means not yet parsed; once set, these fields are never reset, so later reads skip
        /// Parse.
        /// </summary>
        private static Eto.Drawing.Color? _dialogBg;
        private static Eto.Drawing.Color? _textColor;

        /// <summary>
        /// Parsed on first read only. Concurrent first reads may each parse and assign, with the
        /// last write kept.
        /// </summary>
        public static Eto.Drawing.Color DialogBg => _dialogBg ?? (_dialogBg =
            Eto.Drawing.Color.Parse(ql.sc.Bu())).Value;
        public static Eto.Drawing.Color TextColor => _textColor ?? (_textColor =
            Eto.Drawing.Color.Parse(ql.sc.BV())).Value;
    }
}
