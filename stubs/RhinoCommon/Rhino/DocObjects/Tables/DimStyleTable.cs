// Stand-in for RhinoCommon's DimStyleTable (not the real library): holds the dimension styles, "Default" first and current.
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;

namespace Rhino.DocObjects.Tables
{
    public class DimStyleTable
    {
        readonly List<DimensionStyle> styles = new List<DimensionStyle>();

        internal DimStyleTable(RhinoDoc doc)
        {
            Document = doc;
            Add(new DimensionStyle { Name = "Default" }, false);
        }

        public RhinoDoc Document { get; }
        public int Count => styles.Count;
        public DimensionStyle this[int index] => styles[index];
        public int CurrentIndex { get; private set; }
        public DimensionStyle Current => styles[CurrentIndex];

        public bool SetCurrent(int index, bool quiet)
        {
            if (index < 0 || index >= Count || styles[index].IsDeleted) return false;
            CurrentIndex = index;
            return true;
        }

        public DimensionStyle FindName(string name) =>
            styles.FirstOrDefault(s => !s.IsDeleted && string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));

        public DimensionStyle FindId(Guid id) => styles.FirstOrDefault(s => !s.IsDeleted && s.Id == id);

        /// <summary>Adds a copy of the style; -1 when its name is empty or taken.</summary>
        public int Add(DimensionStyle dimstyle, bool reference)
        {
            if (dimstyle == null || string.IsNullOrEmpty(dimstyle.Name) || FindName(dimstyle.Name) != null) return -1;
            var copy = dimstyle.Copy();
            copy.Index = Count;
            copy.Id = Guid.NewGuid();
            copy.IsDeleted = false;
            styles.Add(copy);
            return copy.Index;
        }

        /// <summary>Fails for the current style and for a style that an annotation uses.</summary>
        public bool Delete(int index, bool quiet)
        {
            if (index < 0 || index >= Count || index == CurrentIndex || styles[index].IsDeleted) return false;
            var id = styles[index].Id;
            var objects = Document.Objects.Concat(Document.InstanceDefinitions.Where(d => !d.IsDeleted).SelectMany(d => d.GetObjects()));
            if (objects.Any(o => (o.Geometry as AnnotationBase)?.DimensionStyleId == id)) return false;
            styles[index].IsDeleted = true;
            return true;
        }
    }
}
