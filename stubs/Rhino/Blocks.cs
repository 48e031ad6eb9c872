// Stand-in for the Rhino program (not Rhino): its Move command, for placing what the block commands make, Purge (of
// block definitions only), which FENSABEX_CLB runs when that placing is cancelled, and SaveAs, for block files that the
// block warehouse reads.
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

    /// <summary>Purge (and -Purge): with BlockDefinitions=Yes, deletes the block definitions that no object and no other
    /// block uses.</summary>
    public class Purge : Command
    {
        public override string EnglishName => "Purge";
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            var blocks = new OptionToggle(true, "No", "Yes");
            var go = new GetOption();
            go.SetCommandPrompt("Choose options. Press Enter when done");
            go.AddOptionToggle("BlockDefinitions", ref blocks);
            go.AcceptNothing(true);
            for (var r = go.Get(); r != GetResult.Nothing; r = go.Get())
                if (r != GetResult.Option) return Result.Cancel;
            int purged = 0;
            for (int i = 0; blocks.CurrentValue && i < doc.InstanceDefinitions.Count; i++)
                if (!doc.InstanceDefinitions[i].IsDeleted && doc.InstanceDefinitions.Delete(i, false, true)) purged++;
            RhinoApp.WriteLine("Block definitions purged: " + purged);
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
