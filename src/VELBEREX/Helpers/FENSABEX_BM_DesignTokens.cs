using Eto.Drawing;

namespace VELBEREX
{
  // Flat design tokens for the BUILD settings dialog.
  public static class FENSABEX_BM_DesignTokens
  {
    public const string DialogBgHex = "#FFFFFF";
    public const string TextColorHex = "#000000";

    public static Color DialogBg => Color.Parse(DialogBgHex);
    public static Color TextColor => Color.Parse(TextColorHex);
  }
}
