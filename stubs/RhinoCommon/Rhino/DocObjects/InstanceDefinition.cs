// Stand-in for RhinoCommon's InstanceDefinition and InstanceReferenceGeometry (not the real library): a block
// definition holds its own objects, placed around the origin; an instance places them with its transform.
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.DocObjects;
using Rhino.Geometry;

namespace Rhino.DocObjects
{
    public enum InstanceDefinitionUpdateType { Static = 0, Linked = 2, LinkedAndEmbedded = 3 }

    public class InstanceDefinition
    {
        internal InstanceDefinition(RhinoDoc doc, int index)
        {
            Document = doc;
            Index = index;
        }

        internal RhinoDoc Document { get; }
        internal List<RhinoObject> Objects = new List<RhinoObject>();

        public string Name { get; internal set; }
        public string Description { get; internal set; }
        public int Index { get; }
        public Guid Id { get; } = Guid.NewGuid();
        public bool IsDeleted { get; internal set; }
        public InstanceDefinitionUpdateType UpdateType => InstanceDefinitionUpdateType.Static;
        public string SourceArchive => "";

        public int ObjectCount => Objects.Count;
        public RhinoObject[] GetObjects() => Objects.ToArray();

        /// <summary>No renderer, and no GDI+ to make pixels with: a blank preview, a bitmap object without pixels
        /// (made without its constructor, which needs GDI+).</summary>
        public System.Drawing.Bitmap CreatePreviewBitmap(Display.DefinedViewportProjection definedViewportProjection, DisplayMode displayMode, System.Drawing.Size bitmapSize) =>
            (System.Drawing.Bitmap)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(System.Drawing.Bitmap));

        /// <summary>0: its instances in the model; 2: its instances inside other definitions.</summary>
        public InstanceObject[] GetReferences(int wheretoLook)
        {
            if (wheretoLook == 2)
                return Document.InstanceDefinitions.Where(d => !d.IsDeleted).SelectMany(d => d.Objects).OfType<InstanceObject>().Where(o => o.InstanceDefinition == this).ToArray();
            return Document.Objects.OfType<InstanceObject>().Where(o => o.InstanceDefinition == this).ToArray();
        }
    }
}

namespace Rhino.Geometry
{
    public class InstanceReferenceGeometry : GeometryBase
    {
        public InstanceReferenceGeometry(Guid instanceDefinitionId, Transform transform)
        {
            ParentIdefId = instanceDefinitionId;
            Xform = transform;
        }

        public Guid ParentIdefId { get; }
        public Transform Xform { get; private set; }
        /// <summary>The document of the object that holds it: the id names a definition of that document only.</summary>
        internal RhinoDoc Document;
        internal InstanceDefinition Definition => Document?.InstanceDefinitions.FirstOrDefault(d => d.Id == ParentIdefId);

        public override ObjectType ObjectType => ObjectType.InstanceReference;
        internal override IEnumerable<Point3d> ControlPoints() =>
            (Definition?.Objects ?? new List<RhinoObject>()).SelectMany(o => o.Geometry.ControlPoints()).Select(p => Xform * p);
        internal override void ApplyTransform(Transform xform) => Xform = xform * Xform;
    }
}
