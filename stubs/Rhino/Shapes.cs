// Stand-in for the Rhino program (not Rhino): its Box and Rectangle commands, for making input.
using Rhino;
using Rhino.Commands;
using Rhino.Geometry;

namespace RhinoHost
{
    /// <summary>Box C1 C2: a box-shaped Brep with the two points as opposite corners.</summary>
    public class Box : Command
    {
        public override string EnglishName => "Box";
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            if (!Ask.Point("First corner of box", out var a) || !Ask.Point("Opposite corner of box", out var b)) return Result.Cancel;
            var brep = Brep.CreateFromBox(new BoundingBox(new[] { a, b }));
            if (brep == null) { RhinoApp.WriteLine("Box has no volume."); return Result.Failure; }
            doc.Objects.Add(brep);
            return Result.Success;
        }
    }

    /// <summary>Rectangle C1 C2: a closed polyline in the active construction plane, the points as opposite corners.</summary>
    public class Rectangle : Command
    {
        public override string EnglishName => "Rectangle";
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            if (!Ask.Point("First corner of rectangle", out var a) || !Ask.Point("Other corner", out var b)) return Result.Cancel;
            var plane = doc.Views.ActiveView.ActiveViewport.ConstructionPlane();
            plane.ClosestParameter(a, out double x0, out double y0);
            plane.ClosestParameter(b, out double x1, out double y1);
            doc.Objects.AddPolyline(new[] { plane.PointAt(x0, y0), plane.PointAt(x1, y0), plane.PointAt(x1, y1), plane.PointAt(x0, y1), plane.PointAt(x0, y0) });
            return Result.Success;
        }
    }
}
