/*
 * Fixed settings for the cut tool: the default depth, marker and keyword strings, the opening
 * layer's name and colour, dialog colours, and where the configuration file lives.
 */
using System;
using System.Drawing;
using Rhino;
using Rhino.Geometry;

namespace VELBEREX
{
    public static class FENSABEX_CUT_Defaults
    {
        /// <summary>
        /// The default is in millimetres. Read converts it to model units before use.
        /// </summary>
        public const double DEFAULT_DEPTH_MM = 50.0;
        public const string STRU_MARKER = "STRU";
        public static readonly string[] ELEMENT_KEYWORDS = new[] { ql.sc.Gh(), ql.sc.GI(), ql.sc.Gi(), ql.sc.GJ() };
        public const double BBOX_INFLATE_FACTOR = 100.0;
        public static readonly Color OPENING_LAYER_COLOR = Color.FromArgb(0, 160, 230);
        public const string OPENING_LAYER = "0-STRU-OPENING";
        public const string CFG_FILE_NAME = "FENSABEX_CUT_CFG.TXT";
    }

    public static class FENSABEX_CUT_Tokens
    {
        /// <summary>
        /// Eto's FromArgb takes red, green, blue, then alpha, so this is opaque white and the next
        /// is opaque black.
        /// </summary>
        public static readonly Eto.Drawing.Color DialogBg = Eto.Drawing.Color.FromArgb(255, 255, 255, 255);
        public static readonly Eto.Drawing.Color TextColor = Eto.Drawing.Color.FromArgb(0, 0, 0, 255);
    }

    public static class FENSABEX_CUT_Paths
    {
        /// <summary>
        /// Recomputed on every access. On other platforms the folder sits under the user's profile.
        /// </summary>
        public static string ConfigFolder => Rhino.Runtime.HostUtils.RunningOnWindows
            ? System.IO.Path.Combine(ql.sc.Gj(), ql.sc.FS())
            : System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ql.sc.bX(), ql.sc.bx(), ql.sc.FS());
        public static string ConfigFilePath => System.IO.Path.Combine(FENSABEX_CUT_Paths.ConfigFolder, ql.sc.GK());
    }
}
