/*
 * Holds fixed default settings for a revision-cloud feature and builds the path of its text config
 * file, picking a per-user folder based on the operating system.
 */
using System;
using System.IO;
using Rhino;
using Rhino.Input.Custom;

#pragma warning disable CS1591

namespace VELBEREX
{
    public static class FENSABEX_REVCLOUD_Defaults
    {
        public const string CFG_FILE_NAME = "FENSABEX_REVCLOUD_CFG.TXT";

        public const FENSABEX_REVCLOUD_Mode DEFAULT_MODE = FENSABEX_REVCLOUD_Mode.Add;
        public const FENSABEX_REVCLOUD_Range DEFAULT_RANGE = FENSABEX_REVCLOUD_Range.DrawRect;
        public const FENSABEX_REVCLOUD_Style DEFAULT_STYLE = FENSABEX_REVCLOUD_Style.Normal;
        public const int DEFAULT_BULGE_PCT = 7;
        public const string DEFAULT_BASE_NAME = "0-FENSABEX-REV";

        public static string CfgFolder
        {
            get
            {
                // On Windows the file sits directly in the roaming application data folder; on
                // other systems it goes under the Rhinoceros scripts folder in the user's Library.
                if (Rhino.Runtime.HostUtils.RunningOnWindows)
                {
                    return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                }
                return Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
                    "Library", "Application Support", "McNeel", "Rhinoceros", "Scripts");
            }
        }

        public static string CfgPath
        {
            // Recomputed on every read, so the host check runs each time.
            get { return Path.Combine(CfgFolder, CFG_FILE_NAME); }
        }
    }
}
