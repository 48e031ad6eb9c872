// Stand-in for RhinoCommon's Hatch, TextDot and InstanceReferenceGeometry (not the real library).
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.DocObjects;

namespace Rhino.Geometry
{
    /// <summary>A planar region: its boundary curve and the index of its hatch pattern.</summary>
    public class Hatch : GeometryBase
    {
        Curve boundary;
        Hatch(Curve boundary, int patternIndex) { this.boundary = boundary; PatternIndex = patternIndex; }

        public int PatternIndex { get; }
        public override ObjectType ObjectType => ObjectType.Hatch;

        /// <summary>One hatch for a closed planar curve; an empty array otherwise.</summary>
        public static Hatch[] Create(Curve curve, int hatchPatternIndex, double rotationRadians, double scale, double tolerance) =>
            curve != null && curve.IsClosed && curve.IsPlanar(tolerance) ? new[] { new Hatch(curve.DuplicateCurve(), hatchPatternIndex) } : new Hatch[0];

        internal override IEnumerable<Point3d> ControlPoints() => boundary.ControlPoints();
        internal override void ApplyTransform(Transform xform) => boundary.ApplyTransform(xform);
        internal override GeometryBase Copy() { var h = (Hatch)base.Copy(); h.boundary = boundary.DuplicateCurve(); return h; }
    }

    public class TextDot : GeometryBase
    {
        public TextDot(string text, Point3d location) { Text = text; Point = location; }
        public string Text { get; set; }
        public Point3d Point { get; set; }
        public override ObjectType ObjectType => ObjectType.TextDot;
        internal override IEnumerable<Point3d> ControlPoints() { yield return Point; }
        internal override void ApplyTransform(Transform xform) => Point = xform * Point;
    }

    /// <summary>A block instance: the definition's id and the transform that places it.</summary>
    public class InstanceReferenceGeometry : GeometryBase
    {
        /// <summary>Stand-in hook: the geometry of a block definition by id (set by the definition table);
        /// without it an instance is carried by its insertion point only.</summary>
        internal static Func<Guid, IEnumerable<GeometryBase>> DefinitionGeometry;

        public InstanceReferenceGeometry(Guid instanceDefinitionId, Transform transform) { ParentIdefId = instanceDefinitionId; Xform = transform; }
        public Guid ParentIdefId { get; }
        public Transform Xform { get; private set; }
        public override ObjectType ObjectType => ObjectType.InstanceReference;

        internal override IEnumerable<Point3d> ControlPoints() =>
            new[] { Xform * Point3d.Origin }.Concat((DefinitionGeometry?.Invoke(ParentIdefId) ?? Enumerable.Empty<GeometryBase>())
                .SelectMany(g => g.ControlPoints()).Select(p => Xform * p));
        internal override void ApplyTransform(Transform xform) => Xform = xform * Xform;
    }
}
