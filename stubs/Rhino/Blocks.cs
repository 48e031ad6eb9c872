// Stand-in for the Rhino program (not Rhino): its Move command, for placing what the block commands make, and SaveAs,
// for block files that the block warehouse reads.
using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;

namespace RhinoHost
{
    /// <summary>Move (and -Move): the objects (those already selected, else picked), then the base point and the target.</summary>
    public class Move : Command
    {
        public override string EnglishName => "Move";
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            var go = new GetObject();
            go.SetCommandPrompt("Select objects to move");
            if (go.GetMultiple(1, 0) != GetResult.Object) return Result.Cancel;
            if (!Ask.Point("Point to move from", out var from)) return Result.Cancel;
            var gp = new GetPoint();
            gp.SetCommandPrompt("Point to move to");
            gp.SetBasePoint(from, true);
            gp.DrawLineFromPoint(from, true);
            if (gp.Get() != GetResult.Point) return Result.Cancel;
            var xform = Transform.Translation(gp.Point() - from);
            foreach (var r in go.Objects()) doc.Objects.Transform(r.ObjectId, xform, true);
            return Result.Success;
        }
    }

    /// <summary>SaveAs PATH: writes the document as the stand-in's plain document file, which RhinoDoc.OpenHeadless reads.</summary>
    public class SaveAs : Command
    {
        public override string EnglishName => "SaveAs";
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            if (!Ask.String("Name of the file to save", out var path)) return Result.Cancel;
            foreach (var type in DocumentFile.Write(doc, path)) RhinoApp.WriteLine("Not saved: " + type + " objects.");
            return Result.Success;
        }
    }
}
