// Stand-in for RhinoCommon's ViewTable (not the real library): the four standard views, Top active; no renderer,
// so a redraw runs the draw code of the enabled display conduits and draws nothing.
using System;
using System.Linq;
using Rhino.Display;
using Rhino.Geometry;

namespace Rhino.DocObjects.Tables
{
    public class ViewTable
    {
        readonly RhinoView[] views;

        internal ViewTable(RhinoDoc doc)
        {
            var front = new Plane(Point3d.Origin, Vector3d.XAxis, Vector3d.ZAxis);
            views = new[]
            {
                new RhinoViewport("Top", Plane.WorldXY, Plane.WorldXY, false),
                new RhinoViewport("Front", front, front, false),
                new RhinoViewport("Right", Plane.WorldYZ, Plane.WorldYZ, false),
                new RhinoViewport("Perspective", new Plane(Point3d.Origin, new Vector3d(1, 1, 0), new Vector3d(-1, 1, 2)), Plane.WorldXY, true),
            }.Select(vp => new RhinoView(vp)).ToArray();
            ActiveView = views[0];
        }

        public RhinoView ActiveView { get; set; }

        public RhinoView Find(string mainViewportName, bool compareCase) => views.FirstOrDefault(v => string.Equals(v.ActiveViewport.Name,
            mainViewportName, compareCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase));

        public void Redraw() => ActiveView.Redraw();
    }
}
