// Stand-in for RhinoCommon's RhinoObject, its annotation and block subclasses, and ObjRef (not the real library).
using System;
using System.Collections.Generic;
using System.Linq;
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

    public class RhinoObject
    {
        internal RhinoObject(RhinoDoc doc, GeometryBase geometry, ObjectAttributes attributes, uint serial)
        {
            Document = doc;
            Geometry = geometry;
            Attributes = attributes;
            RuntimeSerialNumber = serial;
        }

        /// <summary>The object of the kind Rhino makes for this geometry.</summary>
        internal static RhinoObject Create(RhinoDoc doc, GeometryBase geometry, ObjectAttributes attributes, uint serial)
        {
            switch (geometry)
            {
                case InstanceReferenceGeometry _: return new InstanceObject(doc, geometry, attributes, serial);
                case AnnotationBase _: return new AnnotationObjectBase(doc, geometry, attributes, serial);
                default: return new RhinoObject(doc, geometry, attributes, serial);
            }
        }

        public RhinoDoc Document { get; }
        public Guid Id { get; internal set; } = Guid.NewGuid();
        public uint RuntimeSerialNumber { get; }
        public GeometryBase Geometry { get; internal set; }
        public ObjectAttributes Attributes { get; set; }
        public ObjectType ObjectType => Geometry?.ObjectType ?? ObjectType.None;
        public bool IsDeleted { get; internal set; }
        internal bool Selected;

        /// <summary>Hidden itself or on a hidden layer.</summary>
        internal bool IsHiddenInDoc => Attributes.Mode == ObjectMode.Hidden || Layer?.IsVisible == false;
        /// <summary>Locked itself or on a locked layer.</summary>
        internal bool IsLockedInDoc => Attributes.Mode == ObjectMode.Locked || Layer?.IsLocked == true;
        Layer Layer => Attributes.LayerIndex >= 0 && Attributes.LayerIndex < Document.Layers.Count ? Document.Layers[Attributes.LayerIndex] : null;

        /// <summary>Whether a pick can take it: not deleted, neither hidden nor locked, nor on a hidden or locked layer.</summary>
        internal bool IsPickable() => !IsDeleted && !IsHiddenInDoc && !IsLockedInDoc;

        public int IsSelected(bool checkSubObjects) => Selected ? 2 : 0;

        public int Select(bool on)
        {
            if (on && !IsPickable()) return 0;
            Selected = on;
            return on ? 1 : 0;
        }

        /// <summary>Geometry and attributes are the object's own, so edits made on them are already in the document.</summary>
        public bool CommitChanges() => !IsDeleted;
    }

    public class AnnotationObjectBase : RhinoObject
    {
        internal AnnotationObjectBase(RhinoDoc doc, GeometryBase geometry, ObjectAttributes attributes, uint serial) : base(doc, geometry, attributes, serial) { }
    }

    public class InstanceObject : RhinoObject
    {
        internal InstanceObject(RhinoDoc doc, GeometryBase geometry, ObjectAttributes attributes, uint serial) : base(doc, geometry, attributes, serial) { }

        InstanceReferenceGeometry Reference => (InstanceReferenceGeometry)Geometry;
        public InstanceDefinition InstanceDefinition => Reference.Definition;
        public Transform InstanceXform => Reference.Xform;
        public Point3d InsertionPoint => Reference.Xform * Point3d.Origin;

        /// <summary>The definition's object that the component index names (its position in the definition).</summary>
        public RhinoObject SubObjectFromComponentIndex(ComponentIndex componentIndex)
        {
            var objects = InstanceDefinition.GetObjects();
            return componentIndex.Index >= 0 && componentIndex.Index < objects.Length ? objects[componentIndex.Index] : null;
        }

        /// <summary>The definition's objects with their attributes and their transforms to world; nested blocks are
        /// opened too when explodeNestedInstances is true.</summary>
        public void Explode(bool explodeNestedInstances, out RhinoObject[] pieces, out ObjectAttributes[] pieceAttributes, out Transform[] pieceTransforms)
        {
            var objects = new List<RhinoObject>();
            var transforms = new List<Transform>();
            Collect(InstanceDefinition, InstanceXform);
            pieces = objects.ToArray();
            pieceAttributes = objects.Select(o => o.Attributes.Duplicate()).ToArray();
            pieceTransforms = transforms.ToArray();

            void Collect(InstanceDefinition definition, Transform xform)
            {
                foreach (var o in definition.GetObjects())
                {
                    if (explodeNestedInstances && o is InstanceObject nested) { Collect(nested.InstanceDefinition, xform * nested.InstanceXform); continue; }
                    objects.Add(o);
                    transforms.Add(xform);
                }
            }
        }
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
        public Brep Brep() => obj?.Geometry as Brep;
        /// <summary>A pick on the stand-in command line takes whole objects: no component.</summary>
        public ComponentIndex GeometryComponentIndex => new ComponentIndex(ComponentIndexType.InvalidType, -1);
        /// <summary>A pick on the stand-in command line names objects, not places: there is no selection point.</summary>
        public Point3d SelectionPoint() => Point3d.Unset;
    }
}
