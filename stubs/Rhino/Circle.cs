// Stand-in for the Rhino program (not Rhino): its Circle command, for making input.
using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;

namespace RhinoHost
{
    /// <summary>Circle CENTER RADIUS: a circle in the active construction plane.</summary>
    public class Circle : Command
    {
        public override string EnglishName => "Circle";
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            if (!Ask.Point("Center of circle", out var center)) return Result.Cancel;
            var gn = new GetNumber();
            gn.SetCommandPrompt("Radius");
            gn.SetLowerLimit(0, true);
            if (gn.Get() != GetResult.Number) return Result.Cancel;
            var plane = doc.Views.ActiveView.ActiveViewport.ConstructionPlane();
            plane.Origin = center;
            doc.Objects.AddCircle(new Rhino.Geometry.Circle(plane, gn.Number()), null);
            return Result.Success;
        }
    }
}
