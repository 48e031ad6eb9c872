// Stand-in for RhinoCommon's RhinoObject, ObjectAttributes and ObjRef (not the real library).
using System;
using Rhino.Geometry;

namespace Rhino.DocObjects
{
    [Flags]
    public enum ObjectType : uint
    {
        None = 0, Point = 1, PointSet = 2, Curve = 4, Surface = 8, Brep = 0x10, Mesh = 0x20, Light = 0x100,
        Annotation = 0x200, InstanceDefinition = 0x800, InstanceReference = 0x1000, TextDot = 0x2000,
        Grip = 0x4000, Detail = 0x8000, Hatch = 0x10000, MorphControl = 0x20000, SubD = 0x40000,
        BrepLoop = 0x80000, PolysrfFilter = 0x200000, EdgeFilter = 0x400000, PolyedgeFilter = 0x800000,
        MeshVertex = 0x1000000, MeshEdge = 0x2000000, MeshFace = 0x4000000, Cage = 0x8000000, Phantom = 0x10000000,
        ClipPlane = 0x20000000, Extrusion = 0x40000000, AnyObject = 0xFFFFFFFF
    }

    public class ObjectAttributes
    {
        public int LayerIndex { get; set; }
        public string Name { get; set; } = "";

        public ObjectAttributes Duplicate() => (ObjectAttributes)MemberwiseClone();
    }

    public class RhinoObject
    {
        internal RhinoObject(RhinoDoc doc, GeometryBase geometry, ObjectAttributes attributes, uint serial)
        {
            Document = doc;
            Geometry = geometry;
            Attributes = attributes;
            RuntimeSerialNumber = serial;
        }

        public RhinoDoc Document { get; }
        public Guid Id { get; internal set; } = Guid.NewGuid();
        public uint RuntimeSerialNumber { get; }
        public GeometryBase Geometry { get; internal set; }
        public ObjectAttributes Attributes { get; set; }
        public ObjectType ObjectType => Geometry?.ObjectType ?? ObjectType.None;
        public bool IsDeleted { get; internal set; }
        internal bool Selected;

        /// <summary>Whether a pick can take it: not deleted, on a visible and unlocked layer.</summary>
        internal bool IsPickable()
        {
            if (IsDeleted) return false;
            var layers = Document.Layers;
            if (Attributes.LayerIndex < 0 || Attributes.LayerIndex >= layers.Count) return true;
            var layer = layers[Attributes.LayerIndex];
            return layer.IsVisible && !layer.IsLocked;
        }

        public int IsSelected(bool checkSubObjects) => Selected ? 2 : 0;
        public bool Select(bool on) { Selected = on; return true; }
    }

    public class ObjRef
    {
        readonly RhinoObject obj;
        public ObjRef(RhinoObject rhinoObject) { obj = rhinoObject; }
        public RhinoObject Object() => obj;
        public Guid ObjectId => obj?.Id ?? Guid.Empty;
        public GeometryBase Geometry() => obj?.Geometry;
        public Curve Curve() => obj?.Geometry as Curve;
        public Point Point() => obj?.Geometry as Point;
    }
}
