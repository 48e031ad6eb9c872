/*
 * Holds the XLINE layer name, defaults, dialog colour tokens and user options, and resolves where
 * the config file lives. The config path is the config folder joined with a file name from
 * ql.sc.Mb(). Each new options object starts from ql.sc.Da() and DEFAULT_LENGTH.
 */
using System;
using System.IO;
using Rhino;
using Rhino.DocObjects;
using Rhino.DocObjects.Tables;

namespace VELBEREX
{
    // Design-system colour tokens for the XLINE dialogs.
    public static class FENSABEX_XLINE_Tokens
    {
        public static readonly Eto.Drawing.Color DialogBg = Eto.Drawing.Color.FromArgb(255, 255, 255, 255);
        public static readonly Eto.Drawing.Color TextColor = Eto.Drawing.Color.FromArgb(0, 0, 0, 255);
    }

    // Constants and config folder/file path resolution for XLINE.
    public static class FENSABEX_XLINE_Defaults
    {
        public const string CFG_FILE_NAME = "FENSABEX_XLINE_CFG.TXT";

        public const string FIXED_LAYER = "0-FENSABEX-XLINE";
        public const string DEFAULT_COLOR = "ByLayer";
        public const double DEFAULT_LENGTH = 1000000.0;

        public static string ConfigFolder
        {
            get
            {
                // On Windows the folder from ql.sc.Fr() is returned unchanged; other platforms
                // join the user profile with three segments.
                if (Rhino.Runtime.HostUtils.RunningOnWindows)
                    return ql.sc.Fr();
                return System.IO.Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
                    ql.sc.bX(), ql.sc.bx(), ql.sc.FS());
            }
        }

        public static string ConfigFilePath
        {
            // Each access re-runs the ConfigFolder getter, including its platform check.
            get { return System.IO.Path.Combine(ConfigFolder, ql.sc.Mb()); }
        }
    }

    // The two user-tunable XLINE settings.
    public class FENSABEX_XLINE_Options
    {
        /// <summary>
        /// Set from ql.sc.Da() when the object is constructed, not from DEFAULT_COLOR.
        /// </summary>
        public string Color = ql.sc.Da();                                  // "ByLayer" or "RRGGBB" hex
        /// <summary>
        /// Defaults to 1,000,000 model units.
        /// </summary>
        public double Length = FENSABEX_XLINE_Defaults.DEFAULT_LENGTH;         // document model units
    }
}
