// Stand-in for RhinoCommon's Layer (not the real library): a layer of the document's layer table.
using System;

namespace Rhino.DocObjects
{
    public class Layer
    {
        internal Tables.LayerTable Table;

        public string Name { get; set; } = "";
        public int Index { get; internal set; } = -1;
        public Guid Id { get; internal set; } = Guid.NewGuid();
        public Guid ParentLayerId { get; set; } = Guid.Empty;
        public bool IsVisible { get; set; } = true;
        public bool IsLocked { get; set; }
        public bool IsDeleted { get; internal set; }
        public System.Drawing.Color Color { get; set; } = System.Drawing.Color.Black;
        public int LinetypeIndex { get; set; } = -1;
        public System.Drawing.Color PlotColor { get; set; } = System.Drawing.Color.Black;
        public double PlotWeight { get; set; }
        /// <summary>Layers of worksession or linked files; the stand-in has none.</summary>
        public bool IsReference => false;

        internal Layer Copy() => (Layer)MemberwiseClone();

        /// <summary>True when otherLayer is this layer's parent, or the parent of one of its parents.</summary>
        public bool IsChildOf(Layer otherLayer)
        {
            var parent = ParentLayerId == Guid.Empty ? null : Table?.FindId(ParentLayerId);
            return parent != null && otherLayer != null && (parent.Id == otherLayer.Id || parent.IsChildOf(otherLayer));
        }

        public string FullPath
        {
            get
            {
                var parent = ParentLayerId == Guid.Empty ? null : Table?.FindId(ParentLayerId);
                return parent == null ? Name : parent.FullPath + "::" + Name;
            }
        }
    }
}
