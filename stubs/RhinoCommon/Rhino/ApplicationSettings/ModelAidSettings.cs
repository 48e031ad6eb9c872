// Stand-in for RhinoCommon's Rhino.ApplicationSettings modelling aids and selection filter (not the real library):
// settings held in memory; the stand-in command line takes typed points, which ortho, snaps and grid do not change.
using System;

namespace Rhino.ApplicationSettings
{
    [Flags]
    public enum OsnapModes
    {
        Center = 0x20, Vertex = 0x40, Quadrant = 0x200, Midpoint = 0x800, Intersection = 0x2000, End = 0x20000,
        Perpendicular = 0x80000, Tangent = 0x200000
    }

    public static class ModelAidSettings
    {
        public static bool Ortho { get; set; }
        public static bool Osnap { get; set; }
        public static OsnapModes OsnapModes { get; set; }
        public static bool GridSnap { get; set; }
    }

    public static class SelectionFilterSettings
    {
        public static bool SubObjectSelect { get; set; } = true;
    }
}
