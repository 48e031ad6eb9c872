/*
 * Dialog colours for this set of tools. Each property parses a ql.sc string with Eto's Color.Parse
 * on every read, so callers receive a fresh Color value each time. The hex constants sit alongside
 * them.
 */
using Eto.Drawing;

namespace VELBEREX
{
    public static class FENSABEX_LOCK_DesignTokens
    {
        public const string DialogBgHex  = "#F0F0F0";
        public const string TextColorHex = "#000000";
        public const string BtnWhiteHex  = "#FFFFFF";

        public static Eto.Drawing.Color DialogBg  => Eto.Drawing.Color.Parse(ql.sc.HW());
        public static Eto.Drawing.Color TextColor => Eto.Drawing.Color.Parse(ql.sc.BV());
        public static Eto.Drawing.Color BtnWhite  => Eto.Drawing.Color.Parse(ql.sc.Bu());
    }
}
