// Stand-in for RhinoCommon's GetPoint (not the real library): takes x,y,z or x,y on the stand-in command line.
using Rhino.Geometry;

namespace Rhino.Input.Custom
{
    public class GetPoint : GetBaseClass
    {
        Point3d point = Point3d.Unset;

        public Point3d Point() => point;

        public GetResult Get() => Ask(token =>
        {
            if (!Point3d.TryParse(token, out var p)) return null;
            point = p;
            return GetResult.Point;
        });
    }
}
