/*
 * Holds the macro strings for the GCM, GC and GM commands, and helpers that print tagged error,
 * hint and alias lines to the Rhino command line.
 */
using Rhino;

namespace VELBEREX
{
    public static class FENSABEX_GCM_Config
    {
        public const string MACRO_GCM = "! _FENSABEX_GCM";
        public const string MACRO_GC = "! _FENSABEX_GC";
        public const string MACRO_GM = "! _FENSABEX_GM";

        /// <summary>
        /// The where text is placed in the bracketed tag ahead of msg.
        /// </summary>
        public static void Error(string where, string msg)
        {
            RhinoApp.WriteLine("[Error:" + where + "] " + msg);
        }

        public static void Hint(string msg)
        {
            RhinoApp.WriteLine("[💡] " + msg);
        }

        // 별칭 갱신 표시 가이드
        public static void Alias(string msg)
        {
            RhinoApp.WriteLine("[별칭] " + msg);
        }
    }
}
