/*
 * Holds shared settings as compile-time constants, a double, an integer and an object snap mask,
 * together with a static Log method that callers reach through the class name without creating an
 * instance.
 */
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.Display;

namespace VELBEREX
{
    public static class FENSABEX_BI_Config
    {
        public const double FENSABEX_BI_VAR1 = 50.0;
        public const int FENSABEX_BI_VAR2 = 1;
        /// <summary>
        /// Bitwise OR merges eight object snap flags into one mask, so assigning this single value
        /// switches on all eight snap modes at once.
        /// </summary>
        public const Rhino.ApplicationSettings.OsnapModes FENSABEX_BI_VAR3 =
            Rhino.ApplicationSettings.OsnapModes.Center |
            Rhino.ApplicationSettings.OsnapModes.Vertex |
            Rhino.ApplicationSettings.OsnapModes.Quadrant |
            Rhino.ApplicationSettings.OsnapModes.Midpoint |
            Rhino.ApplicationSettings.OsnapModes.Intersection |
            Rhino.ApplicationSettings.OsnapModes.End |
            Rhino.ApplicationSettings.OsnapModes.Perpendicular |
            Rhino.ApplicationSettings.OsnapModes.Tangent;
        public static void Log(string msg) { }
    }
}
