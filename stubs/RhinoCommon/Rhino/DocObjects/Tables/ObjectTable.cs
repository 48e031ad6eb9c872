// Stand-in for RhinoCommon's ObjectTable (not the real library): holds the objects that are added, with their
// attributes, selection and modes; transforms really move them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;

namespace Rhino.DocObjects.Tables
{
    public class ObjectTable : IEnumerable<RhinoObject>
    {
        readonly List<RhinoObject> objects = new List<RhinoObject>();
        uint nextSerial = 1;

        internal ObjectTable(RhinoDoc doc) { Document = doc; }

        public RhinoDoc Document { get; }

        /// <summary>An object of a copy of the geometry, not yet in the table (block definitions hold such objects).
        /// No attributes: the current layer; a layer index out of range: the current layer.</summary>
        internal RhinoObject MakeObject(GeometryBase geometry, ObjectAttributes attributes)
        {
            if (geometry == null) return null;
            attributes = attributes?.Duplicate() ?? new ObjectAttributes { LayerIndex = Document.Layers.CurrentLayerIndex };
            if (attributes.LayerIndex < 0 || attributes.LayerIndex >= Document.Layers.Count) attributes.LayerIndex = Document.Layers.CurrentLayerIndex;
            return RhinoObject.Create(Document, geometry.Copy(), attributes, nextSerial++);
        }

        public Guid Add(GeometryBase geometry, ObjectAttributes attributes)
        {
            var obj = MakeObject(geometry, attributes);
            if (obj == null) return Guid.Empty;
            objects.Add(obj);
            return obj.Id;
        }

        public Guid Add(GeometryBase geometry) => Add(geometry, null);
        public Guid AddPoint(Point3d point) => Add(new Point(point));
        public Guid AddLine(Point3d from, Point3d to) => Add(new LineCurve(from, to));
        public Guid AddLine(Point3d from, Point3d to, ObjectAttributes attributes) => Add(new LineCurve(from, to), attributes);
        public Guid AddLine(Line line, ObjectAttributes attributes) => Add(new LineCurve(line), attributes);
        public Guid AddPolyline(IEnumerable<Point3d> points) => Add(new PolylineCurve(points));
        public Guid AddCurve(Curve curve, ObjectAttributes attributes) => Add(curve, attributes);
        public Guid AddCircle(Circle circle, ObjectAttributes attributes) => Add(new ArcCurve(circle), attributes);
        public Guid AddBrep(Brep brep, ObjectAttributes attributes) => Add(brep, attributes);
        public Guid AddText(TextEntity text, ObjectAttributes attributes) => Add(text, attributes);
        public Guid AddLinearDimension(LinearDimension dimension, ObjectAttributes attributes) => Add(dimension, attributes);
        public Guid AddTextDot(TextDot dot, ObjectAttributes attributes) => Add(dot, attributes);
        public Guid AddHatch(Hatch hatch, ObjectAttributes attributes) => Add(hatch, attributes);

        public Guid AddInstanceObject(int instanceDefinitionIndex, Transform instanceXform) => AddInstanceObject(instanceDefinitionIndex, instanceXform, null);

        /// <summary>An instance of the block definition at that index; Guid.Empty when there is none.</summary>
        public Guid AddInstanceObject(int instanceDefinitionIndex, Transform instanceXform, ObjectAttributes attributes)
        {
            var defs = Document.InstanceDefinitions;
            if (instanceDefinitionIndex < 0 || instanceDefinitionIndex >= defs.Count || defs[instanceDefinitionIndex].IsDeleted) return Guid.Empty;
            return Add(new InstanceReferenceGeometry(defs[instanceDefinitionIndex].Id, instanceXform), attributes);
        }

        public RhinoObject FindId(Guid id) => objects.FirstOrDefault(o => o.Id == id && !o.IsDeleted);
        public RhinoObject Find(Guid objectId) => FindId(objectId);

        /// <summary>Stand-in: the object numbered as the host's List prints it.</summary>
        public RhinoObject FindBySerialNumber(uint serialNumber) => objects.FirstOrDefault(o => o.RuntimeSerialNumber == serialNumber && !o.IsDeleted);

        public IEnumerable<RhinoObject> GetObjectList(ObjectEnumeratorSettings settings) => objects.Where(settings.Accepts).ToList();
        public IEnumerable<RhinoObject> GetObjectList(ObjectType typeFilter) => GetObjectList(new ObjectEnumeratorSettings { ObjectTypeFilter = typeFilter });
        public RhinoObject[] FindByFilter(ObjectEnumeratorSettings filter) => GetObjectList(filter).ToArray();

        public IEnumerable<RhinoObject> GetSelectedObjects(bool includeLights, bool includeGrips) => objects.Where(o => !o.IsDeleted && o.Selected).ToList();

        public int UnselectAll(bool ignorePersistentSelections)
        {
            int n = 0;
            foreach (var o in objects) if (o.Selected) { o.Selected = false; n++; }
            return n;
        }

        public int UnselectAll() => UnselectAll(false);

        public bool Select(Guid objectId, bool select) => FindId(objectId)?.Select(select) == (select ? 1 : 0);
        public bool Select(Guid objectId) => Select(objectId, true);

        /// <summary>Gives the object a copy of the attributes; an object made hidden or locked is unselected.</summary>
        public bool ModifyAttributes(RhinoObject obj, ObjectAttributes newAttributes, bool quiet)
        {
            if (obj == null || obj.IsDeleted || newAttributes == null) return false;
            obj.Attributes = newAttributes.Duplicate();
            if (!obj.IsPickable()) obj.Selected = false;
            return true;
        }

        public bool Hide(Guid objectId, bool ignoreLayerMode) => SetMode(FindId(objectId), ObjectMode.Hidden);
        public bool Show(Guid objectId, bool ignoreLayerMode) => FindId(objectId)?.Attributes.Mode == ObjectMode.Hidden && SetMode(FindId(objectId), ObjectMode.Normal);

        bool SetMode(RhinoObject obj, ObjectMode mode)
        {
            if (obj == null) return false;
            var attributes = obj.Attributes.Duplicate();
            attributes.Mode = mode;
            return ModifyAttributes(obj, attributes, true);
        }

        /// <summary>Puts a copy of the geometry in place of the object's; its id, number, attributes and selection stay.</summary>
        public bool Replace(Guid objectId, GeometryBase geometry)
        {
            var old = FindId(objectId);
            if (old == null || geometry == null) return false;
            var obj = RhinoObject.Create(Document, geometry.Copy(), old.Attributes, old.RuntimeSerialNumber);
            obj.Id = old.Id;
            obj.Selected = old.Selected;
            objects[objects.IndexOf(old)] = obj;
            return true;
        }

        /// <summary>Points the instance at another block definition, keeping its placement.</summary>
        public bool ReplaceInstanceObject(Guid objectId, int instanceDefinitionIndex)
        {
            var defs = Document.InstanceDefinitions;
            if (!(FindId(objectId) is InstanceObject instance) || instanceDefinitionIndex < 0 || instanceDefinitionIndex >= defs.Count
                || defs[instanceDefinitionIndex].IsDeleted) return false;
            return Replace(objectId, new InstanceReferenceGeometry(defs[instanceDefinitionIndex].Id, instance.InstanceXform));
        }

        /// <summary>deleteOriginal: moves the object itself and gives back its id; otherwise adds a moved copy.</summary>
        public Guid Transform(Guid objectId, Transform xform, bool deleteOriginal) => Transform(FindId(objectId), xform, deleteOriginal);

        public Guid Transform(RhinoObject obj, Transform xform, bool deleteOriginal)
        {
            if (obj == null || obj.IsDeleted) return Guid.Empty;
            if (!deleteOriginal)
            {
                var copy = obj.Geometry.Copy();
                copy.Transform(xform);
                return Add(copy, obj.Attributes);
            }
            obj.Geometry.Transform(xform);
            return obj.Id;
        }

        public bool Delete(Guid objectId, bool quiet)
        {
            var o = FindId(objectId);
            if (o == null) return false;
            o.IsDeleted = true;
            o.Selected = false;
            return true;
        }

        public bool Delete(RhinoObject obj, bool quiet) => obj != null && Delete(obj.Id, quiet);
        public bool Delete(ObjRef objref, bool quiet) => objref != null && Delete(objref.ObjectId, quiet);

        public IEnumerator<RhinoObject> GetEnumerator() => objects.Where(o => !o.IsDeleted).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
