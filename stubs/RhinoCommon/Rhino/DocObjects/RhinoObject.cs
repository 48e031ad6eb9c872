// Stand-in for RhinoCommon's RhinoObject, its subclasses and ObjRef (not the real library).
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
        Annotation = 0x200, InstanceReference = 0x1000, TextDot = 0x2000, Hatch = 0x10000, SubD = 0x40000,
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
                case InstanceReferenceGeometry r: r.Document = doc; return new InstanceObject(doc, geometry, attributes, serial);
                case AnnotationBase _: return new AnnotationObjectBase(doc, geometry, attributes, serial);
                case Point _: return new PointObject(doc, geometry, attributes, serial);
                case Curve _: return new CurveObject(doc, geometry, attributes, serial);
                case Brep _: return new BrepObject(doc, geometry, attributes, serial);
                case Extrusion _: return new ExtrusionObject(doc, geometry, attributes, serial);
                case Mesh _: return new MeshObject(doc, geometry, attributes, serial);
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

    public class PointObject : RhinoObject { internal PointObject(RhinoDoc d, GeometryBase g, ObjectAttributes a, uint s) : base(d, g, a, s) { } }
    public class CurveObject : RhinoObject { internal CurveObject(RhinoDoc d, GeometryBase g, ObjectAttributes a, uint s) : base(d, g, a, s) { } }
    public class BrepObject : RhinoObject { internal BrepObject(RhinoDoc d, GeometryBase g, ObjectAttributes a, uint s) : base(d, g, a, s) { } }
    public class ExtrusionObject : RhinoObject { internal ExtrusionObject(RhinoDoc d, GeometryBase g, ObjectAttributes a, uint s) : base(d, g, a, s) { } }
    public class MeshObject : RhinoObject { internal MeshObject(RhinoDoc d, GeometryBase g, ObjectAttributes a, uint s) : base(d, g, a, s) { } }

    public class InstanceObject : RhinoObject
    {
        internal InstanceObject(RhinoDoc doc, GeometryBase geometry, ObjectAttributes attributes, uint serial) : base(doc, geometry, attributes, serial) { }

        InstanceReferenceGeometry Reference => (InstanceReferenceGeometry)Geometry;
        public InstanceDefinition InstanceDefinition => Reference.Definition;
        public Transform InstanceXform => Reference.Xform;
        public Point3d InsertionPoint => Reference.Xform * Point3d.Origin;

        /// <summary>The definition's objects, each nested block followed by its own parts: a sub-object pick names one by its place here.</summary>
        internal List<RhinoObject> Parts() => Parts(InstanceDefinition).ToList();
        static IEnumerable<RhinoObject> Parts(InstanceDefinition definition) =>
            definition.GetObjects().SelectMany(o => o is InstanceObject nested ? Parts(nested.InstanceDefinition).Prepend(o) : new[] { o });

        /// <summary>The part that the component index names (its place in Parts).</summary>
        public RhinoObject SubObjectFromComponentIndex(ComponentIndex componentIndex)
        {
            var parts = Parts();
            return componentIndex.ComponentIndexType == ComponentIndexType.InstanceDefinitionPart && componentIndex.Index >= 0 && componentIndex.Index < parts.Count ? parts[componentIndex.Index] : null;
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
        readonly ComponentIndex component = new ComponentIndex(ComponentIndexType.InvalidType, -1);
        public ObjRef(RhinoObject rhinoObject) { obj = rhinoObject; }
        internal ObjRef(RhinoObject rhinoObject, ComponentIndex component) { obj = rhinoObject; this.component = component; }
        public RhinoObject Object() => obj;
        public Guid ObjectId => obj?.Id ?? Guid.Empty;
        public Curve Curve() => obj?.Geometry as Curve;
        public Brep Brep() => obj?.Geometry as Brep;
        /// <summary>The block part of a #N/#M pick; no component for whole objects.</summary>
        public ComponentIndex GeometryComponentIndex => component;
        /// <summary>A pick on the stand-in command line names objects, not places: there is no selection point.</summary>
        public Point3d SelectionPoint() => Point3d.Unset;
    }
}
