/*
 * Dialog background and text colour tokens; each Color property parses a ql.sc string on every
 * read.
 */
using Eto.Drawing;

namespace VELBEREX;

/// <summary>
/// FENSABEX_OBA UI トークン。
/// </summary>
public static class FENSABEX_OBA_Tokens
{
    public const string DialogBgHex = "#FFFFFF";
    public const string TextColorHex = "#000000";

    public static Color DialogBg => Color.Parse(ql.sc.Bu());
    public static Color TextColor => Color.Parse(ql.sc.BV());
}
