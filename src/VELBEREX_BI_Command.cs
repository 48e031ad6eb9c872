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
        public const ApplicationSettings.OsnapModes FENSABEX_BI_VAR3 =
            ApplicationSettings.OsnapModes.Center |
            ApplicationSettings.OsnapModes.Vertex |
            ApplicationSettings.OsnapModes.Quadrant |
            ApplicationSettings.OsnapModes.Midpoint |
            ApplicationSettings.OsnapModes.Intersection |
            ApplicationSettings.OsnapModes.End |
            ApplicationSettings.OsnapModes.Perpendicular |
            ApplicationSettings.OsnapModes.Tangent;
        public static void Log(string msg) { }
    }
}
