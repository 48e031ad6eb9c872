/*
 * Supplies the arrow command's default length, width and mode, and builds the path of its settings
 * text file. That file sits in a per-user Rhino commands folder, chosen by whether Rhino is
 * running on Windows.
 */
using System;

namespace VELBEREX
{
    public static class FENSABEX_ARROW_Defaults
    {
        public const string CFG_FILE_NAME = "FENSABEX_ARROW_CFG.TXT";

        /// <summary>
        /// These defaults are in millimeters. Load converts them to document units whenever the
        /// file does not replace them.
        /// </summary>
        public const double DEFAULT_LENGTH = 100.0;
        public const double DEFAULT_WIDTH = 50.0;
        public const FENSABEX_ARROW_Mode DEFAULT_MODE = FENSABEX_ARROW_Mode.End;

        public static string CfgFolder
        {
            get
            {
                if (Rhino.Runtime.HostUtils.RunningOnWindows)
                {
                    return System.IO.Path.Combine(
                        Environment.GetFolderPath(
                            Environment.SpecialFolder.LocalApplicationData),
                        "McNeel",
                        "Rhinoceros",
                        "Commands");
                }

                // Any host other than Windows uses a hidden folder under the user's home
                // directory.
                return System.IO.Path.Combine(
                    Environment.GetFolderPath(
                        Environment.SpecialFolder
                            .UserProfile),
                    ".rhinoceros",
                    "Commands");
            }
        }

        public static string CfgPath
        {
            get
            {
                return System.IO.Path.Combine(
                    CfgFolder,
                    CFG_FILE_NAME);
            }
        }
    }
}
