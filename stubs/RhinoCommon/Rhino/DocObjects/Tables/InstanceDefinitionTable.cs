// Stand-in for RhinoCommon's InstanceDefinitionTable (not the real library): holds the block definitions that are added.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;

namespace Rhino.DocObjects.Tables
{
    public class InstanceDefinitionTable : IEnumerable<InstanceDefinition>
    {
        readonly List<InstanceDefinition> definitions = new List<InstanceDefinition>();

        internal InstanceDefinitionTable(RhinoDoc doc) { Document = doc; }

        public RhinoDoc Document { get; }
        public int Count => definitions.Count;
        public InstanceDefinition this[int index] => definitions[index];

        public InstanceDefinition Find(string instanceDefinitionName) =>
            definitions.FirstOrDefault(d => !d.IsDeleted && string.Equals(d.Name, instanceDefinitionName, StringComparison.OrdinalIgnoreCase));

        /// <summary>A new definition of copies of the geometry, moved so that basePoint is its origin; -1 when the name is taken.</summary>
        public int Add(string name, string description, Point3d basePoint, IEnumerable<GeometryBase> geometry, IEnumerable<ObjectAttributes> attributes)
        {
            if (string.IsNullOrEmpty(name) || Find(name) != null) return -1;
            var definition = new InstanceDefinition(Document, definitions.Count) { Name = name, Description = description ?? "" };
            definition.Objects = MakeObjects(geometry, attributes, Transform.Translation(Point3d.Origin - basePoint));
            if (definition.Objects.Count == 0) return -1;
            definitions.Add(definition);
            return definition.Index;
        }

        /// <summary>Replaces the definition's objects: every instance of it shows the new ones.</summary>
        public bool ModifyGeometry(int idefIndex, IEnumerable<GeometryBase> newGeometry, IEnumerable<ObjectAttributes> newAttributes)
        {
            if (idefIndex < 0 || idefIndex >= Count || definitions[idefIndex].IsDeleted) return false;
            var objects = MakeObjects(newGeometry, newAttributes, Transform.Identity);
            if (objects.Count == 0) return false;
            definitions[idefIndex].Objects = objects;
            return true;
        }

        public bool Modify(InstanceDefinition idef, string newName, string newDescription, bool quiet)
        {
            if (idef == null || idef.IsDeleted || string.IsNullOrEmpty(newName)) return false;
            var other = Find(newName);
            if (other != null && other != idef) return false;
            idef.Name = newName;
            idef.Description = newDescription ?? "";
            return true;
        }

        /// <summary>Fails while instances use the definition, unless deleteReferences deletes those in the model;
        /// instances inside other definitions always keep it.</summary>
        public bool Delete(int idefIndex, bool deleteReferences, bool quiet)
        {
            if (idefIndex < 0 || idefIndex >= Count || definitions[idefIndex].IsDeleted) return false;
            var definition = definitions[idefIndex];
            if (definition.GetReferences(2).Length > 0) return false;
            var references = definition.GetReferences(0);
            if (references.Length > 0 && !deleteReferences) return false;
            foreach (var r in references) Document.Objects.Delete(r, quiet);
            definition.IsDeleted = true;
            return true;
        }

        List<RhinoObject> MakeObjects(IEnumerable<GeometryBase> geometry, IEnumerable<ObjectAttributes> attributes, Transform xform)
        {
            var attributeList = attributes?.ToList() ?? new List<ObjectAttributes>();
            var objects = new List<RhinoObject>();
            int i = 0;
            foreach (var g in geometry ?? Enumerable.Empty<GeometryBase>())
            {
                var o = Document.Objects.MakeObject(g, i < attributeList.Count ? attributeList[i] : null);
                i++;
                if (o == null) continue;
                o.Geometry.Transform(xform);
                objects.Add(o);
            }
            return objects;
        }

        public IEnumerator<InstanceDefinition> GetEnumerator() => definitions.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
