// Stand-in for RhinoCommon's GetPoint (not the real library): takes a typed point on the stand-in command line:
// x,y,z or x,y in the active construction plane, w-prefixed in world coordinates, or @-prefixed relative to the base
// point (or else to the last point taken).
// Before Get returns a point it runs the dynamic draw once with that point; a line, plane or Brep constraint projects it.
using System;
using System.Collections.Generic;
using Rhino.Display;
using Rhino.Geometry;

namespace Rhino.Input.Custom
{
    public class GetPointDrawEventArgs : EventArgs
    {
        internal GetPointDrawEventArgs(RhinoViewport viewport, Point3d point) { Viewport = viewport; CurrentPoint = point; }

        public RhinoViewport Viewport { get; }
        public Point3d CurrentPoint { get; }
        public DisplayPipeline Display { get; } = new DisplayPipeline();
    }

    public class GetPoint : GetBaseClass
    {
        Point3d point = Point3d.Unset;
        Point3d basePoint = Point3d.Unset;
        static Point3d lastPoint = Point3d.Unset;
        Func<Point3d, Point3d> constraint;

        public event EventHandler<GetPointDrawEventArgs> DynamicDraw;

        public Point3d Point() => point;
        public RhinoView View() => RhinoDoc.ActiveDoc?.Views.ActiveView;

        public void SetBasePoint(Point3d basePoint, bool showDistanceInStatusBar) { this.basePoint = basePoint; }
        public void DrawLineFromPoint(Point3d startPoint, bool showDrawLine) { }
        public void PermitOrthoSnap(bool permit) { }

        public bool Constrain(Line line)
        {
            constraint = p => line.ClosestPoint(p, false);
            return line.IsValid;
        }

        public bool Constrain(Plane plane, bool allowElevator)
        {
            constraint = p => plane.ClosestPoint(p);
            return plane.IsValid;
        }

        public bool Constrain(Brep brep, int wireDensity, int faceIndex, bool allowPickingPointOffObject)
        {
            if (brep == null) return false;
            constraint = p => brep.ClosestPoint(p, out var on, out _, out _, out _, 0, out _) ? on : p;
            return true;
        }

        protected virtual void OnDynamicDraw(GetPointDrawEventArgs e) => DynamicDraw?.Invoke(this, e);

        /// <summary>A token `a>b>c` is a cursor path: the dynamic draw sees each point in turn, and the last one is picked.</summary>
        public GetResult Get() => Ask(token =>
        {
            var path = new List<Point3d>();
            foreach (var part in token.Split('>'))
            {
                if (!TryParse(part, out var p)) return null;
                path.Add(constraint == null ? p : constraint(p));
            }
            var view = View();
            foreach (var p in path)
            {
                lastPoint = point = p;
                if (view != null) OnDynamicDraw(new GetPointDrawEventArgs(view.ActiveViewport, point));
            }
            return GetResult.Point;
        });

        bool TryParse(string token, out Point3d p)
        {
            var cplane = View()?.ActiveViewport.ConstructionPlane() ?? Plane.WorldXY;
            bool world = token.StartsWith("w", StringComparison.OrdinalIgnoreCase);
            var from = basePoint.IsValid ? basePoint : lastPoint;
            bool relative = token.StartsWith("@") && from.IsValid;
            if (!Point3d.TryParse(world || relative ? token.Substring(1) : token, out var c)) { p = Point3d.Unset; return false; }
            p = world ? c : relative ? from + cplane.XAxis * c.X + cplane.YAxis * c.Y + cplane.ZAxis * c.Z : cplane.PointAt(c.X, c.Y, c.Z);
            return true;
        }
    }
}
