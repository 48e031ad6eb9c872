// Stand-in for RhinoCommon's Rhino.Runtime.HostUtils (not the real library): the stand-in host keeps its files under
// the user's home as Rhino for Mac does, so it never reports Windows.
namespace Rhino.Runtime
{
    public static class HostUtils
    {
        public static bool RunningOnWindows => false;
    }
}
