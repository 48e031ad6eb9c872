// Stand-in for RhinoCommon's ObjectTable (not the real library): holds the objects that are added, with their selection.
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
        public int Count => objects.Count(o => !o.IsDeleted);

        internal RhinoObject AddObject(GeometryBase geometry, ObjectAttributes attributes)
        {
            if (geometry == null) return null;
            attributes = attributes?.Duplicate() ?? new ObjectAttributes { LayerIndex = Document.Layers.CurrentLayerIndex };
            if (attributes.LayerIndex < 0 || attributes.LayerIndex >= Document.Layers.Count) attributes.LayerIndex = Document.Layers.CurrentLayerIndex;
            var obj = new RhinoObject(Document, geometry.Copy(), attributes, nextSerial++);
            objects.Add(obj);
            return obj;
        }

        public Guid Add(GeometryBase geometry, ObjectAttributes attributes) => AddObject(geometry, attributes)?.Id ?? Guid.Empty;
        public Guid Add(GeometryBase geometry) => Add(geometry, null);
        public Guid AddPoint(Point3d point) => Add(new Point(point));
        public Guid AddLine(Point3d from, Point3d to) => Add(new LineCurve(from, to));
        public Guid AddLine(Line line) => Add(new LineCurve(line));
        public Guid AddPolyline(IEnumerable<Point3d> points) => Add(new PolylineCurve(points));
        public Guid AddCurve(Curve curve) => Add(curve);
        public Guid AddCurve(Curve curve, ObjectAttributes attributes) => Add(curve, attributes);

        public RhinoObject FindId(Guid id) => objects.FirstOrDefault(o => o.Id == id && !o.IsDeleted);

        /// <summary>Stand-in: the object numbered as the host's List prints it.</summary>
        public RhinoObject FindBySerialNumber(uint serialNumber) => objects.FirstOrDefault(o => o.RuntimeSerialNumber == serialNumber && !o.IsDeleted);

        public IEnumerable<RhinoObject> GetSelectedObjects(bool includeLights, bool includeGrips) => objects.Where(o => !o.IsDeleted && o.Selected).ToList();

        public int UnselectAll(bool ignorePersistentSelections)
        {
            int n = 0;
            foreach (var o in objects) if (o.Selected) { o.Selected = false; n++; }
            return n;
        }

        public int UnselectAll() => UnselectAll(false);

        public bool Select(Guid objectId, bool select)
        {
            var o = FindId(objectId);
            if (o == null) return false;
            o.Selected = select;
            return true;
        }

        public bool Select(Guid objectId) => Select(objectId, true);

        public bool Delete(Guid objectId, bool quiet)
        {
            var o = FindId(objectId);
            if (o == null) return false;
            o.IsDeleted = true;
            o.Selected = false;
            return true;
        }

        public bool Delete(RhinoObject obj, bool quiet) => obj != null && Delete(obj.Id, quiet);

        public IEnumerator<RhinoObject> GetEnumerator() => objects.Where(o => !o.IsDeleted).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
