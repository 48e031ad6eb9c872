// Stand-in for RhinoCommon's Rhino.Input (not the real library).
namespace Rhino.Input
{
    public enum GetResult
    {
        NoResult = 0, Cancel = 1, Nothing = 2, Option = 3, Number = 4, Point = 8, Object = 12, String = 13
    }
}
