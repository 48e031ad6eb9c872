/*
 * Holds the macro strings the plugin uses, plus three console writers that tag each line with a
 * bracketed plugin prefix so its messages stand out in the Rhino command history.
 */
using Rhino;

namespace VELBEREX
{
    /// <summary>
    /// Aliases owned by FENSABEX_FREE start with "! _FENSABEX". Macros reference "! _FENSABEX_*".
    /// </summary>
    public static class FENSABEX_FREE_Config
    {
        /// <summary>
        /// Shared stem of the five macro constants below, each of which begins with it.
        /// </summary>
        public const string OUR_MACRO_PREFIX = "! _FENSABEX";

        public const string MACRO_MODIFY = "! _FENSABEX_MODIFY";
        public const string MACRO_LAYER  = "! _FENSABEX_LAYER";
        public const string MACRO_TEXT   = "! _FENSABEX_TEXT";
        public const string MACRO_BLOCK  = "! _FENSABEX_BLOCK";
        public const string MACRO_DIM    = "! _FENSABEX_DIM";

        public static void Error(string where, string msg)
        {
            // Output reads as "[FENSABEX_FREE][ERR] " followed by where, a dash and msg.
            RhinoApp.WriteLine("[FENSABEX_FREE][ERR] " + where + " — " + msg);
        }
        public static void Hint(string msg)  { RhinoApp.WriteLine("[FENSABEX_FREE] " + msg); }
        public static void Alias(string msg) { RhinoApp.WriteLine("[FENSABEX_FREE][alias] " + msg); }
    }
}
