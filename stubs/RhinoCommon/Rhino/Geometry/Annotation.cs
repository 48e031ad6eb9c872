// Stand-in for RhinoCommon's annotations, text dots and hatches (not the real library). There is no glyph layout:
// a text's box is estimated from its height and its number of characters and lines.
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.DocObjects;

namespace Rhino.Geometry
{
    public enum AnnotationType { Aligned = 1, Rotated = 5 }

    [Flags]
    public enum TextJustification
    {
        Left = 1, Center = 2, Right = 4, Bottom = 0x10000, Middle = 0x20000, Top = 0x40000,
        BottomLeft = Bottom | Left, BottomCenter = Bottom | Center, BottomRight = Bottom | Right,
        MiddleLeft = Middle | Left, MiddleCenter = Middle | Center, MiddleRight = Middle | Right,
        TopLeft = Top | Left, TopCenter = Top | Center, TopRight = Top | Right
    }

    /// <summary>An annotation lies in its plane; its points are 2d in that plane. Height and scale come from its style
    /// when it is made; the height it shows at is TextHeight * DimensionScale.</summary>
    public abstract class AnnotationBase : GeometryBase
    {
        internal DimensionStyle Style = new DimensionStyle();

        public Plane Plane { get; set; } = Plane.WorldXY;
        public double TextHeight { get; set; } = 1.0;
        public double DimensionScale { get; set; } = 1.0;
        public Guid DimensionStyleId { get; set; }
        public DimensionStyle DimensionStyle => Style;
        public Font Font => Style.Font;

        public bool MaskEnabled { get; set; }
        public DimensionStyle.MaskType MaskColorSource { get; set; }
        public System.Drawing.Color MaskColor { get; set; } = System.Drawing.Color.White;
        public double MaskOffset { get; set; }
        public DimensionStyle.MaskFrame MaskFrame { get; set; }
        public bool MaskUsesViewportColor
        {
            get => MaskColorSource == DimensionStyle.MaskType.BackgroundColor;
            set => MaskColorSource = value ? DimensionStyle.MaskType.BackgroundColor : DimensionStyle.MaskType.MaskColor;
        }

        public override ObjectType ObjectType => ObjectType.Annotation;

        internal void TakeStyle(DimensionStyle style)
        {
            if (style == null) return;
            Style = style;
            DimensionStyleId = style.Id;
            TextHeight = style.TextHeight;
            DimensionScale = style.DimensionScale;
        }

        internal override IEnumerable<Point3d> ControlPoints() { yield return Plane.Origin; }

        /// <summary>Moves the plane; a scaling scales the text height too.</summary>
        internal override void ApplyTransform(Transform xform)
        {
            var plane = Plane;
            TextHeight *= (xform * plane.XAxis).Length;
            plane.Transform(xform);
            Plane = plane;
        }
    }

    public class TextEntity : AnnotationBase
    {
        /// <summary>Share of the height that one character is wide, for the estimated box.</summary>
        const double CharacterWidth = 0.6, LineSpacing = 1.6;

        public string PlainText { get; set; } = "";
        public TextJustification Justification { get; set; } = TextJustification.BottomLeft;
        /// <summary>Turns the text about its plane's origin, in its plane.</summary>
        public double TextRotationRadians { get; set; }

        public static TextEntity Create(string text, Plane plane, DimensionStyle style, bool wrapped, double rectWidth, double rotationRadians)
        {
            var t = new TextEntity { PlainText = text ?? "", Plane = plane, TextRotationRadians = rotationRadians };
            t.TakeStyle(style);
            return t;
        }

        /// <summary>The corners of the estimated box, placed by the justification and turned by the rotation.</summary>
        internal override IEnumerable<Point3d> ControlPoints()
        {
            var lines = PlainText.Split('\n');
            double h = TextHeight * DimensionScale;
            double w = lines.Max(l => l.TrimEnd('\r').Length) * CharacterWidth * h, ht = h + (lines.Length - 1) * LineSpacing * h;
            double x0 = (Justification & TextJustification.Center) != 0 ? -w / 2 : (Justification & TextJustification.Right) != 0 ? -w : 0;
            double y0 = (Justification & TextJustification.Middle) != 0 ? -ht / 2 : (Justification & TextJustification.Top) != 0 ? -ht : 0;
            double c = Math.Cos(TextRotationRadians), s = Math.Sin(TextRotationRadians);
            foreach (var (x, y) in new[] { (x0, y0), (x0 + w, y0), (x0 + w, y0 + ht), (x0, y0 + ht) })
                yield return Plane.PointAt(x * c - y * s, x * s + y * c);
        }
    }

    public abstract class Dimension : AnnotationBase { }

    /// <summary>Measures between its two extension line ends (the measured points) along its plane's x-axis;
    /// the dimension line runs at the height of DimensionLinePoint.</summary>
    public class LinearDimension : Dimension
    {
        Point2d ext1, ext2, textPosition;
        AnnotationType type;

        public AnnotationType AnnotationType => type;
        public Point2d ExtensionLine1End => ext1;
        public Point2d ExtensionLine2End => ext2;
        public Point2d DimensionLinePoint { get; set; }
        public Point2d Arrowhead1End => new Point2d(ext1.X, DimensionLinePoint.Y);
        public Point2d Arrowhead2End => new Point2d(ext2.X, DimensionLinePoint.Y);
        bool useDefaultTextPoint = true;

        /// <summary>Turning it off leaves the text where it is.</summary>
        public bool UseDefaultTextPoint
        {
            get => useDefaultTextPoint;
            set { if (!value) textPosition = TextPosition; useDefaultTextPoint = value; }
        }

        /// <summary>Midway between the arrowheads unless it was placed (which turns UseDefaultTextPoint off).</summary>
        public Point2d TextPosition
        {
            get => useDefaultTextPoint ? new Point2d((ext1.X + ext2.X) / 2, DimensionLinePoint.Y) : textPosition;
            set { textPosition = value; useDefaultTextPoint = false; }
        }

        /// <summary>The measured distance, as the document formats numbers.</summary>
        public string PlainText => RhinoDoc.FormatLength(Math.Abs(ext2.X - ext1.X));

        /// <summary>Aligned measures along defpoint1 to defpoint2; Rotated along horizontal turned by rotationInPlane.</summary>
        public static LinearDimension Create(AnnotationType dimtype, DimensionStyle dimStyle, Plane plane, Vector3d horizontal,
            Point3d defpoint1, Point3d defpoint2, Point3d dimlinepoint, double rotationInPlane)
        {
            var x = dimtype == AnnotationType.Aligned ? defpoint2 - defpoint1 : horizontal;
            x.Transform(Geometry.Transform.Rotation(dimtype == AnnotationType.Aligned ? 0 : rotationInPlane, plane.ZAxis, Point3d.Origin));
            x -= plane.ZAxis * (x * plane.ZAxis);
            if (!x.Unitize()) return null;
            var d = new LinearDimension { type = dimtype };
            d.Plane = new Plane(plane.ClosestPoint(defpoint1), x, Vector3d.CrossProduct(plane.ZAxis, x));
            d.SetLocations(d.Local(defpoint1), d.Local(defpoint2), d.Local(dimlinepoint));
            d.TakeStyle(dimStyle);
            return d;
        }

        public void SetLocations(Point2d extensionLine1End, Point2d extensionLine2End, Point2d pointOnDimensionLine)
        {
            ext1 = extensionLine1End;
            ext2 = extensionLine2End;
            DimensionLinePoint = pointOnDimensionLine;
        }

        /// <summary>The text is worked out from the points whenever it is read, so it is always up to date.</summary>
        public void UpdateDimensionText(DimensionStyle style, UnitSystem units) { }

        Point2d Local(Point3d p) { Plane.ClosestParameter(p, out double u, out double v); return new Point2d(u, v); }
        Point3d World(Point2d p) => Plane.PointAt(p.X, p.Y);

        internal override IEnumerable<Point3d> ControlPoints() =>
            new[] { ext1, ext2, Arrowhead1End, Arrowhead2End, TextPosition }.Select(World);

        /// <summary>Moves the points with the plane, so a scaling scales the distance as well.</summary>
        internal override void ApplyTransform(Transform xform)
        {
            var world = new[] { ext1, ext2, DimensionLinePoint, textPosition }.Select(p => xform * World(p)).ToArray();
            base.ApplyTransform(xform);
            ext1 = Local(world[0]); ext2 = Local(world[1]); DimensionLinePoint = Local(world[2]); textPosition = Local(world[3]);
        }
    }

    public class Centermark : Dimension { }
    public class Leader : AnnotationBase { }

    public class TextDot : GeometryBase
    {
        public TextDot(string text, Point3d location) { Text = text; Point = location; }

        public string Text { get; set; }
        public Point3d Point { get; set; }
        public override ObjectType ObjectType => ObjectType.TextDot;
        internal override IEnumerable<Point3d> ControlPoints() { yield return Point; }
        internal override void ApplyTransform(Transform xform) => Point = xform * Point;
    }

    /// <summary>A hatch keeps its boundary curve; no fill is computed.</summary>
    public class Hatch : GeometryBase
    {
        Curve boundary;

        public int PatternIndex { get; private set; }

        /// <summary>One hatch inside a closed planar curve; none otherwise.</summary>
        public static Hatch[] Create(Curve curve, int hatchPatternIndex, double rotationRadians, double scale, double tolerance) =>
            curve == null || !curve.IsClosed || !curve.IsPlanar(tolerance) ? new Hatch[0] : new[] { new Hatch { boundary = curve.DuplicateCurve(), PatternIndex = hatchPatternIndex } };

        public override ObjectType ObjectType => ObjectType.Hatch;
        internal override IEnumerable<Point3d> ControlPoints() => boundary.ControlPoints();
        internal override void ApplyTransform(Transform xform) => boundary.Transform(xform);
        internal override GeometryBase Copy() { var c = (Hatch)base.Copy(); c.boundary = boundary.DuplicateCurve(); return c; }
    }
}
