// Stand-in for Rhino's document files (not the real library): the stand-in cannot read or write .3dm files. The host's
// Save writes a document as plain text, one object a line (points, lines, polylines, arcs and circles, texts, block
// instances) under its units, layers and block definitions; RhinoDoc.OpenHeadless reads such a file back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Runtime;

namespace Rhino
{
    internal static class DocumentFile
    {
        const string Header = "VELBEREX stand-in document";
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        /// <summary>Writes the document; gives back the type names of the objects it cannot write.</summary>
        internal static List<string> Write(RhinoDoc doc, string path)
        {
            var lines = new List<string> { Header, "units " + doc.ModelUnitSystem };
            var skipped = new List<string>();
            foreach (var d in doc.InstanceDefinitions.Where(d => !d.IsDeleted))
            {
                lines.Add("block " + Q(d.Name) + " " + Q(d.Description));
                lines.AddRange(d.GetObjects().Select(o => Line(doc, o, skipped)).Where(l => l != null));
                lines.Add("end");
            }
            lines.AddRange(doc.Objects.Select(o => Line(doc, o, skipped)).Where(l => l != null));
            File.WriteAllLines(path, lines);
            return skipped.Distinct().ToList();
        }

        static string Line(RhinoDoc doc, RhinoObject o, List<string> skipped)
        {
            string data;
            switch (o.Geometry)
            {
                case Geometry.Point p: data = "point " + P(p.Location); break;
                case LineCurve l: data = "line " + P(l.Line.From) + " " + P(l.Line.To); break;
                case PolylineCurve pl: data = "polyline " + string.Join(" ", pl.ToPolyline().Select(P)); break;
                case ArcCurve a: data = "arc " + Pl(a.Arc.Plane) + " " + N(a.Arc.Radius) + " " + N(a.Arc.StartAngle) + " " + N(a.Arc.EndAngle); break;
                case TextEntity t: data = "text " + Q(t.PlainText) + " " + Pl(t.Plane) + " " + N(t.TextHeight) + " " + N(t.DimensionScale) + " " + t.Justification + " " + N(t.TextRotationRadians); break;
                case InstanceReferenceGeometry r:
                    data = "instance " + Q(doc.InstanceDefinitions.First(d => d.Id == r.ParentIdefId).Name) + " " +
                        string.Join(" ", Enumerable.Range(0, 16).Select(i => N(r.Xform[i / 4, i % 4]))); break;
                default: skipped.Add(o.Geometry.GetType().Name); return null;
            }
            var layer = doc.Layers[o.Attributes.LayerIndex];
            return Q(layer.FullPath) + " " + Q(o.Attributes.Name ?? "") + " " + data;
        }

        /// <summary>The document a file of Write holds; null when the file is missing or not such a file.</summary>
        internal static RhinoDoc Read(string path)
        {
            if (!File.Exists(path)) return null;
            var lines = File.ReadAllLines(path);
            if (lines.Length == 0 || lines[0] != Header) return null;
            var doc = new RhinoDoc();
            string block = null, description = null;
            var geometry = new List<GeometryBase>();
            var attributes = new List<ObjectAttributes>();
            try
            {
                foreach (var t in lines.Skip(1).Select(CommandLine.Tokenize))
                {
                    if (t[0] == "units") doc.ModelUnitSystem = (UnitSystem)Enum.Parse(typeof(UnitSystem), t[1]);
                    else if (t[0] == "block") { block = t[1]; description = t[2]; }
                    else if (t[0] == "end")
                    {
                        doc.InstanceDefinitions.Add(block, description, Point3d.Origin, geometry, attributes);
                        block = null; geometry.Clear(); attributes.Clear();
                    }
                    else
                    {
                        var g = Geometry(doc, t);
                        var a = new ObjectAttributes { LayerIndex = Layer(doc, t[0]), Name = t[1] };
                        if (g == null) continue;
                        if (block != null) { geometry.Add(g); attributes.Add(a); }
                        else doc.Objects.Add(g, a);
                    }
                }
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) { return null; }
            return doc;
        }

        static GeometryBase Geometry(RhinoDoc doc, List<string> t)
        {
            switch (t[2])
            {
                case "point": return new Geometry.Point(Pt(t[3]));
                case "line": return new LineCurve(Pt(t[3]), Pt(t[4]));
                case "polyline": return new PolylineCurve(t.Skip(3).Select(Pt));
                case "arc": return new ArcCurve(new Arc { Plane = Pl(t, 3), Radius = D(t[6]), AngleDomain = new Interval(D(t[7]), D(t[8])) });
                case "text":
                    var text = TextEntity.Create(t[3], Pl(t, 4), doc.DimStyles.Current, false, 0, D(t[10]));
                    text.TextHeight = D(t[7]);
                    text.DimensionScale = D(t[8]);
                    text.Justification = (TextJustification)Enum.Parse(typeof(TextJustification), t[9]);
                    return text;
                case "instance":
                    var definition = doc.InstanceDefinitions.Find(t[3]);
                    var xform = new Transform();
                    for (int i = 0; i < 16; i++) xform[i / 4, i % 4] = D(t[4 + i]);
                    return definition == null ? null : new InstanceReferenceGeometry(definition.Id, xform);
                default: throw new FormatException(t[2]);
            }
        }

        /// <summary>The layer of that full path, made (with its parents) when the document has none.</summary>
        static int Layer(RhinoDoc doc, string fullPath)
        {
            int index = -1;
            Guid parent = Guid.Empty;
            foreach (var name in fullPath.Split(new[] { "::" }, StringSplitOptions.None))
            {
                index = doc.Layers.FindName(name, parent)?.Index ?? doc.Layers.Add(new Layer { Name = name, ParentLayerId = parent });
                parent = doc.Layers[index].Id;
            }
            return index;
        }

        static string Q(string s) => "\"" + s + "\"";
        static string N(double v) => v.ToString("R", Inv);
        static string P(Point3d p) => N(p.X) + "," + N(p.Y) + "," + N(p.Z);
        static string Pl(Plane p) => P(p.Origin) + " " + P(new Point3d(p.XAxis)) + " " + P(new Point3d(p.YAxis));
        static double D(string s) => double.Parse(s, NumberStyles.Float, Inv);
        static Point3d Pt(string s) => Point3d.TryParse(s, out var p) ? p : throw new FormatException(s);
        static Plane Pl(List<string> t, int i) => new Plane(Pt(t[i]), new Vector3d(Pt(t[i + 1])), new Vector3d(Pt(t[i + 2])));
    }
}
