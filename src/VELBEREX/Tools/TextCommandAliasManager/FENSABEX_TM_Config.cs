using Eto.Drawing;
using Rhino;

namespace VELBEREX
{
    // Text-command editor — central error/hint log helpers.
    //   Error → RhinoApp.WriteLine("⚠ FENSABEX_TM_<where> | <msg>")
    //   Hint / Alias → RhinoApp.WriteLine (no error prefix)
    public static class FENSABEX_TM_Config
    {
        public static void Error(string @where, string msg)
        {
            RhinoApp.WriteLine("⚠ FENSABEX_TM_" + where + " | " + msg);
        }

        public static void Hint(string msg)
        {
            RhinoApp.WriteLine("ℹ " + msg);
        }

        public static void Alias(string msg)
        {
            RhinoApp.WriteLine("✔ " + msg);
        }
    }

    // Flat design tokens for the text-command dialogs.
    public static class FENSABEX_TM_DesignTokens
    {
        public const string DialogBgHex = "#FFFFFF";
        public const string TextColorHex = "#000000";

        public static Color DialogBg => Color.Parse(DialogBgHex);
        public static Color TextColor => Color.Parse(TextColorHex);
    }

    public class FENSABEX_TM_ApplyResult
    {
        public FENSABEX_TM_ApplyOutcome Outcome { get; set; }
        public string ExistingMacro { get; set; }
    }
}
