// Stand-in for the Rhino program (not Rhino): a few of Rhino's own commands, for making input and reading results.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;

namespace RhinoHost
{
    static class Ask
    {
        internal static bool Point(string prompt, out Point3d point)
        {
            var gp = new GetPoint();
            gp.SetCommandPrompt(prompt);
            var r = gp.Get();
            point = gp.Point();
            return r == GetResult.Point;
        }

        internal static bool String(string prompt, out string text)
        {
            var gs = new GetString();
            gs.SetCommandPrompt(prompt);
            var r = gs.Get();
            text = gs.StringResult();
            return r == GetResult.String;
        }
    }

    public class Line : Command
    {
        public override string EnglishName => "Line";
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            if (!Ask.Point("Start of line", out var a) || !Ask.Point("End of line", out var b)) return Result.Cancel;
            doc.Objects.AddLine(a, b);
            return Result.Success;
        }
    }

    public class Point : Command
    {
        public override string EnglishName => "Point";
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            if (!Ask.Point("Location of point object", out var p)) return Result.Cancel;
            doc.Objects.AddPoint(p);
            return Result.Success;
        }
    }

    public class Polyline : Command
    {
        public override string EnglishName => "Polyline";
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            var points = new List<Point3d>();
            while (true)
            {
                var gp = new GetPoint();
                gp.SetCommandPrompt(points.Count == 0 ? "Start of polyline" : "Next point of polyline. Press Enter when done");
                gp.AcceptNothing(points.Count >= 2);
                int close = points.Count >= 3 ? gp.AddOption("Close") : -1;
                var r = gp.Get();
                if (r == GetResult.Point) { points.Add(gp.Point()); continue; }
                if (r == GetResult.Option && gp.OptionIndex() == close) { points.Add(points[0]); break; }
                if (r == GetResult.Nothing) break;
                return Result.Cancel;
            }
            doc.Objects.AddPolyline(points);
            return Result.Success;
        }
    }

    /// <summary>Layer NAME: finds or creates the layer (A::B makes parents too) and makes it current.</summary>
    public class Layer : Command
    {
        public override string EnglishName => "Layer";
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            if (!Ask.String("Name of layer to make current", out var path)) return Result.Cancel;
            int index = -1;
            Guid parent = Guid.Empty;
            foreach (var name in path.Split(new[] { "::" }, StringSplitOptions.None))
            {
                var layer = doc.Layers.FindName(name, parent);
                index = layer?.Index ?? doc.Layers.Add(new Rhino.DocObjects.Layer { Name = name, ParentLayerId = parent });
                if (index < 0) { RhinoApp.WriteLine("Invalid layer name: " + name); return Result.Failure; }
                parent = doc.Layers[index].Id;
            }
            doc.Layers.SetCurrentLayerIndex(index, true);
            return Result.Success;
        }
    }

    /// <summary>SetActiveViewport NAME: makes the view Top, Front, Right or Perspective active.</summary>
    public class SetActiveViewport : Command
    {
        public override string EnglishName => "SetActiveViewport";
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            if (!Ask.String("Viewport to make active", out var name)) return Result.Cancel;
            var view = doc.Views.Find(name, false);
            if (view == null) { RhinoApp.WriteLine("Viewport not found: " + name); return Result.Failure; }
            doc.Views.ActiveView = view;
            return Result.Success;
        }
    }

    /// <summary>Text "content" POINT [HEIGHT]: a text of the current dimension style at the point, on the active
    /// construction plane; a number that follows on the same input is its height.</summary>
    public class Text : Command
    {
        public override string EnglishName => "Text";
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            if (!Ask.String("Text", out var content) || !Ask.Point("Start point", out var p)) return Result.Cancel;
            var plane = doc.Views.ActiveView.ActiveViewport.ConstructionPlane();
            plane.Origin = p;
            var text = TextEntity.Create(content, plane, doc.DimStyles.Current, false, 0, 0);
            if (double.TryParse(Rhino.Runtime.CommandLine.Peek, NumberStyles.Float, CultureInfo.InvariantCulture, out _))
            {
                var gn = new GetNumber();
                gn.SetCommandPrompt("Text height");
                gn.SetLowerLimit(0, true);
                if (gn.Get() != GetResult.Number) return Result.Cancel;
                text.TextHeight = gn.Number();
            }
            doc.Objects.AddText(text, null);
            return Result.Success;
        }
    }

    /// <summary>Dim P1 P2 P3: a linear dimension from P1 to P2 on the active construction plane, its line through P3:
    /// horizontal when P3 lies farther above or below the two points than beside them, vertical otherwise (as
    /// Rhino's Dim does); with P3 between them both ways, the way they lie farther apart.</summary>
    public class Dim : Command
    {
        public override string EnglishName => "Dim";
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            if (!Ask.Point("First dimension point", out var a) || !Ask.Point("Second dimension point", out var b) || !Ask.Point("Dimension location", out var c))
                return Result.Cancel;
            var plane = doc.Views.ActiveView.ActiveViewport.ConstructionPlane();
            double Outside(Vector3d axis) => Math.Max(0, Math.Abs((c - (a + b) / 2) * axis) - Math.Abs((b - a) * axis) / 2);
            double beside = Outside(plane.XAxis), above = Outside(plane.YAxis);
            var d = b - a;
            var horizontal = above > beside || above == beside && Math.Abs(d * plane.XAxis) >= Math.Abs(d * plane.YAxis) ? plane.XAxis : plane.YAxis;
            doc.Objects.AddLinearDimension(LinearDimension.Create(AnnotationType.Rotated, doc.DimStyles.Current, plane, horizontal, a, b, c, 0), null);
            return Result.Success;
        }
    }

    public class SelAll : Command
    {
        public override string EnglishName => "SelAll";
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            foreach (var o in doc.Objects) o.Select(true);
            return Result.Success;
        }
    }

    public class SelNone : Command
    {
        public override string EnglishName => "SelNone";
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            doc.Objects.UnselectAll();
            return Result.Success;
        }
    }

    public class SelLast : Command
    {
        public override string EnglishName => "SelLast";
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            doc.Objects.UnselectAll();
            doc.Objects.LastOrDefault()?.Select(true);
            return Result.Success;
        }
    }

    public class Delete : Command
    {
        public override string EnglishName => "Delete";
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            var go = new GetObject();
            go.SetCommandPrompt("Select objects to delete");
            if (go.GetMultiple(1, 0) != GetResult.Object) return Result.Cancel;
            foreach (var r in go.Objects()) doc.Objects.Delete(r.ObjectId, true);
            return Result.Success;
        }
    }

    /// <summary>Every object with its number, type, layer, name, mode, colour, display order, user strings, user
    /// dictionary keys and geometry in numbers; then the tables.</summary>
    public class List : Command
    {
        public override string EnglishName => "List";
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            RhinoApp.WriteLine("Objects:");
            foreach (var o in doc.Objects) RhinoApp.WriteLine("  " + Entry(doc, o));
            RhinoApp.WriteLine("Layers:");
            foreach (var l in doc.Layers.Where(l => !l.IsDeleted))
                RhinoApp.WriteLine("  " + l.Index + " " + l.FullPath + (l.Index == doc.Layers.CurrentLayerIndex ? " current" : "") +
                    (l.IsVisible ? "" : " hidden") + (l.IsLocked ? " locked" : "") + LayerLook(doc, l));
            RhinoApp.WriteLine("Groups:");
            for (int i = 0; i < doc.Groups.Count; i++)
                if (!doc.Groups.FindIndex(i).IsDeleted)
                    RhinoApp.WriteLine("  " + i + (doc.Groups.FindIndex(i).Name == "" ? "" : " " + doc.Groups.FindIndex(i).Name) + ":" + string.Concat(doc.Groups.GroupMembers(i).Select(o => " #" + o.RuntimeSerialNumber)));
            RhinoApp.WriteLine("Block definitions:");
            foreach (var d in doc.InstanceDefinitions.Where(d => !d.IsDeleted))
            {
                RhinoApp.WriteLine("  " + d.Index + " " + d.Name + (string.IsNullOrEmpty(d.Description) ? "" : " \"" + d.Description + "\""));
                foreach (var o in d.GetObjects()) RhinoApp.WriteLine("    " + Entry(doc, o));
            }
            RhinoApp.WriteLine("Dimension styles:");
            for (int i = 0; i < doc.DimStyles.Count; i++)
                if (!doc.DimStyles[i].IsDeleted)
                    RhinoApp.WriteLine("  " + i + " " + doc.DimStyles[i].Name + " scale=" + RhinoDoc.FormatLength(doc.DimStyles[i].DimensionScale) + " height=" + RhinoDoc.FormatLength(doc.DimStyles[i].TextHeight) +
                        " font=" + doc.DimStyles[i].Font?.QuartetName + (i == doc.DimStyles.CurrentIndex ? " current" : ""));
            RhinoApp.WriteLine("Aliases:");
            foreach (var a in Rhino.ApplicationSettings.CommandAliasList.GetNames().OrderBy(n => n, StringComparer.OrdinalIgnoreCase))
                RhinoApp.WriteLine("  " + a + " = " + Rhino.ApplicationSettings.CommandAliasList.GetMacro(a));
            RhinoApp.WriteLine("Undo records: " + doc.UndoRecordCount);
            return Result.Success;
        }

        /// <summary>Colour, linetype, print colour and print width where they differ from a new layer's.</summary>
        static string LayerLook(RhinoDoc doc, Rhino.DocObjects.Layer l)
        {
            string Rgb(System.Drawing.Color c) => c.R + "," + c.G + "," + c.B;
            return (l.Color.ToArgb() == System.Drawing.Color.Black.ToArgb() ? "" : " color=" + Rgb(l.Color)) +
                (l.LinetypeIndex < 0 ? "" : " linetype=" + doc.Linetypes[l.LinetypeIndex].Name) +
                (l.PlotColor.ToArgb() == System.Drawing.Color.Black.ToArgb() ? "" : " printcolor=" + Rgb(l.PlotColor)) +
                (l.PlotWeight == 0 ? "" : " printwidth=" + l.PlotWeight.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        static string Entry(RhinoDoc doc, RhinoObject o)
        {
            var a = o.Attributes;
            var c = a.ObjectColor;
            return "#" + o.RuntimeSerialNumber + " " + o.Geometry.GetType().Name + " layer=" + doc.Layers[a.LayerIndex].FullPath +
                (string.IsNullOrEmpty(a.Name) ? "" : " name=\"" + a.Name + "\"") + (a.Mode == ObjectMode.Normal ? "" : " " + a.Mode.ToString().ToLowerInvariant()) +
                (a.ColorSource == ObjectColorSource.ColorFromObject ? " color=" + c.R + "," + c.G + "," + c.B : "") +
                (a.DisplayOrder == 0 ? "" : " order=" + a.DisplayOrder) +
                string.Concat(a.GetUserStrings().AllKeys.Select(k => " " + k + "=" + a.GetUserString(k))) +
                (o.IsSelected(false) > 0 ? " selected" : "") + (a.UserDictionary.Keys.Count == 0 ? "" : " user=" + string.Join(",", a.UserDictionary.Keys)) +
                " " + Describe(doc, o.Geometry);
        }

        static string Describe(RhinoDoc doc, GeometryBase g)
        {
            string style = g is AnnotationBase an ? " style=" + doc.DimStyles.FindId(an.DimensionStyleId)?.Name + (!an.MaskEnabled ? "" :
                " mask=" + (an.MaskUsesViewportColor ? "background" : an.MaskColor.R + "," + an.MaskColor.G + "," + an.MaskColor.B)) : "";
            switch (g)
            {
                case Rhino.Geometry.Point p: return p.Location.ToString();
                case TextEntity t: return "\"" + t.PlainText.Replace("\n", "\\n") + "\" at " + t.Plane.Origin + " height=" + t.TextHeight + " " + t.Justification + style;
                case LinearDimension d:
                    return d.AnnotationType + " " + d.Plane.PointAt(d.ExtensionLine1End.X, d.ExtensionLine1End.Y) + " " + d.Plane.PointAt(d.ExtensionLine2End.X, d.ExtensionLine2End.Y) +
                        " line " + d.Plane.PointAt(d.Arrowhead1End.X, d.Arrowhead1End.Y) + " " + d.Plane.PointAt(d.Arrowhead2End.X, d.Arrowhead2End.Y) + " \"" + d.PlainText + "\" text " + d.Plane.PointAt(d.TextPosition.X, d.TextPosition.Y) + style;
                case InstanceReferenceGeometry r:
                    double scale = (r.Xform * new Point3d(1, 0, 0) - r.Xform * Point3d.Origin).Length;
                    return "block " + doc.InstanceDefinitions.FirstOrDefault(d => d.Id == r.ParentIdefId)?.Name + " at " + (r.Xform * Point3d.Origin) +
                        (Math.Abs(scale - 1) < 1e-9 ? "" : " scale=" + scale.ToString(System.Globalization.CultureInfo.InvariantCulture));
                case TextDot dot: return "\"" + dot.Text + "\" at " + dot.Point;
                case LineCurve l: return l.Line.From + " " + l.Line.To;
                case PolylineCurve pl: return string.Join(" ", pl.ToPolyline());
                case ArcCurve a: return (a.IsCompleteCircle ? "centre " + a.Arc.Center : a.PointAtStart + " " + a.PointAt(a.Domain.Mid) + " " + a.PointAtEnd) +
                    " radius " + Math.Round(a.Arc.Radius, 6).ToString(System.Globalization.CultureInfo.InvariantCulture);
                case NurbsCurve n: return string.Join(" ", n.Points.Select(p => p.Location));
                case PolyCurve pc: return string.Join(" ", Enumerable.Range(0, pc.SegmentCount).Select(i => pc.SegmentCurve(i).PointAtStart).Append(pc.PointAtEnd));
                case Extrusion e: return Describe(doc, e.ToBrep());
                case Hatch h: return "pattern " + doc.HatchPatterns[h.PatternIndex].Name + " box " + h.GetBoundingBox(true).Min + " " + h.GetBoundingBox(true).Max;
                default:
                    var box = g.GetBoundingBox(true);
                    int vertices = g is Brep b ? b.Vertices.Count : g is Mesh m ? m.Vertices.Count : -1;
                    return (vertices < 0 ? "" : "vertices " + vertices + " ") + "box " + box.Min + " " + box.Max;
            }
        }
    }
}
