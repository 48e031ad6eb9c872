/*
 * Works out where the offset settings file lives. On Windows the folder is a fixed ql.sc string;
 * elsewhere it is three ql.sc segments under the user profile folder. CfgPath joins that folder
 * with a further ql.sc file name.
 */
using Rhino;
using System;
using System.IO;

namespace VELBEREX
{
    public static class FENSABEX_OFFSET_Defaults
    {
        public const string CFG_FILE_NAME = "FENSABEX_OFFSET_CFG.TXT";
        /// <summary>
        /// Fallback width that Load uses before unit conversion.
        /// </summary>
        public const double DEFAULT_WIDTH_MM = 50.0;

        public static string CfgFolder
        {
            get
            {
                if (Rhino.Runtime.HostUtils.RunningOnWindows)
                {
                    return ql.sc.Fr();
                }
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ql.sc.bX(), ql.sc.bx(), ql.sc.FS());
            }
        }

        public static string CfgPath => Path.Combine(CfgFolder, ql.sc.JQ());
    }
}
