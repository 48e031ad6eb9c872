/*
 * Holds the MakeLayer module's constants and file locations. The layer-profile folder and the
 * options folder each depend on the platform. On Windows each path comes straight from a single
 * string. Elsewhere it is built under the user's profile folder from three path segments.
 * OptionsFilePath joins the options folder with a file name. ErrorLog writes a tagged line to the
 * Rhino command line.
 */
using System;
using System.IO;
using Rhino;
using Rhino.Runtime; // HostUtils

namespace VELBEREX
{
    public static class FENSABEX_MakeLayer_Config
    {
        public const string MODULE_TAG = "MakeLayer";
        public const int SLOT_COUNT = 5;

        public const string OPTIONS_FILE_NAME = "FENSABEX_MAKELAYER_CFG.TXT";

        // Layer profiles folder.
        public static string LayersFolder
        {
            get
            {
                // The Windows branch returns a fixed path. Other platforms resolve under the
                // current user's home folder.
                if (HostUtils.RunningOnWindows)
                {
                    return ql.sc.nB();
                }
                return Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
                    ql.sc.bX(), ql.sc.bx(), ql.sc.nb());
            }
        }

        // Writable folder for user options file.
        public static string CfgFolder
        {
            get
            {
                if (HostUtils.RunningOnWindows)
                {
                    return ql.sc.Fr();
                }
                return Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
                    ql.sc.bX(), ql.sc.bx(), ql.sc.FS());
            }
        }

        public static string OptionsFilePath
        {
            // Recomputed on each access and built on CfgFolder, so it follows the same platform
            // branch.
            get { return Path.Combine(CfgFolder, ql.sc.nC()); }
        }

        /// <summary>
        /// Writes an error line to the command line.
        /// </summary>
        public static void ErrorLog(string msg)
        {
            // Uses RhinoApp.WriteLine's composite-format overload, filling the format string with
            // a tag and the message.
            RhinoApp.WriteLine(ql.sc.nc(), ql.sc.nD(), msg);
        }
    }
}
