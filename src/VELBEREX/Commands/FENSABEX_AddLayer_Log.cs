/*
 * Console logging helpers for the add-layer flow, writing through RhinoApp.WriteLine. Most methods
 * share the ql.sc.mW() prefix and differ only in name. Warn formats a location and a message the
 * same way as FENSABEX_ALL_Log.Error. Log uses the separate ql.sc.mw() prefix. Source and Summary
 * have empty bodies and print nothing.
 */
using Rhino;

namespace VELBEREX
{
    internal static class FENSABEX_AddLayer_Log
    {
        public static void Alias(string msg)
        {
            RhinoApp.WriteLine(ql.sc.mW() + msg);
        }

        public static void Error(string msg)
        {
            RhinoApp.WriteLine(ql.sc.mW() + msg);
        }

        /// <summary>
        /// Empty body: any message passed here is dropped.
        /// </summary>
        public static void Source(string msg)
        {
        }

        public static void Created(string msg)
        {
            RhinoApp.WriteLine(ql.sc.mW() + msg);
        }

        public static void Populated(string msg)
        {
            RhinoApp.WriteLine(ql.sc.mW() + msg);
        }

        public static void NoLayers(string msg)
        {
            RhinoApp.WriteLine(ql.sc.mW() + msg);
        }

        /// <summary>
        /// Like Source, this discards its message.
        /// </summary>
        public static void Summary(string msg)
        {
        }

        public static void CurrentLayerReset(string msg)
        {
            RhinoApp.WriteLine(ql.sc.mW() + msg);
        }

        public static void Renamed(string msg)
        {
            RhinoApp.WriteLine(ql.sc.mW() + msg);
        }

        public static void RenameFailed(string msg)
        {
            RhinoApp.WriteLine(ql.sc.mW() + msg);
        }

        public static void Merged(string msg)
        {
            RhinoApp.WriteLine(ql.sc.mW() + msg);
        }

        public static void MergeFailed(string msg)
        {
            RhinoApp.WriteLine(ql.sc.mW() + msg);
        }

        public static void RenamedTotal(string msg)
        {
            RhinoApp.WriteLine(ql.sc.mW() + msg);
        }

        public static void MergedTotal(string msg)
        {
            RhinoApp.WriteLine(ql.sc.mW() + msg);
        }

        public static void SkippedMatching(string msg)
        {
            RhinoApp.WriteLine(ql.sc.mW() + msg);
        }

        public static void SkippedOther(string msg)
        {
            RhinoApp.WriteLine(ql.sc.mW() + msg);
        }

        public static void SkippedItem(string msg)
        {
            RhinoApp.WriteLine(ql.sc.mW() + msg);
        }

        public static void MergeBlocked(string msg)
        {
            RhinoApp.WriteLine(ql.sc.mW() + msg);
        }

        /// <summary>
        /// Same layout as FENSABEX_ALL_Log.Error: ql.sc.B(), then the location, then ql.sc.b(),
        /// then the message.
        /// </summary>
        public static void Warn(string @where, string msg)
        {
            RhinoApp.WriteLine(ql.sc.B() + @where + ql.sc.b() + msg);
        }

        /// <summary>
        /// Uses ql.sc.mw(), a different getter from the mW() prefix used by the other writers.
        /// </summary>
        public static void Log(string msg)
        {
            RhinoApp.WriteLine(ql.sc.mw() + msg);
        }
    }
}
