// Stand-in for RhinoCommon's LayerTable (not the real library): holds the layers that are added.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.DocObjects.Tables
{
    public class LayerTable : IEnumerable<Layer>
    {
        readonly List<Layer> layers = new List<Layer>();

        internal LayerTable(RhinoDoc doc)
        {
            Document = doc;
            Add("Default", System.Drawing.Color.Black);
        }

        public RhinoDoc Document { get; }
        public int Count => layers.Count;
        public Layer this[int index] => layers[index];
        public int CurrentLayerIndex { get; private set; }
        public Layer CurrentLayer => layers[CurrentLayerIndex];

        public bool SetCurrentLayerIndex(int layerIndex, bool quiet)
        {
            if (layerIndex < 0 || layerIndex >= layers.Count || layers[layerIndex].IsDeleted) return false;
            CurrentLayerIndex = layerIndex;
            var layer = layers[layerIndex];
            layer.IsVisible = true;
            layer.IsLocked = false;
            return true;
        }

        public int Add(Layer layer)
        {
            if (layer == null || string.IsNullOrEmpty(layer.Name)) return -1;
            if (FindName(layer.Name, layer.ParentLayerId) != null) return -1;
            var copy = layer.Copy();
            copy.Table = this;
            copy.Index = layers.Count;
            copy.Id = Guid.NewGuid();
            copy.IsDeleted = false;
            layers.Add(copy);
            return copy.Index;
        }

        public int Add(string layerName, System.Drawing.Color layerColor) => Add(new Layer { Name = layerName, Color = layerColor });

        public Layer FindId(Guid layerId) => layers.FirstOrDefault(l => l.Id == layerId && !l.IsDeleted);

        public Layer FindName(string layerName, Guid parentId) =>
            layers.FirstOrDefault(l => !l.IsDeleted && l.ParentLayerId == parentId && string.Equals(l.Name, layerName, StringComparison.OrdinalIgnoreCase));

        public int FindByFullPath(string layerPath, int notFoundReturnValue)
        {
            var l = layers.FirstOrDefault(x => !x.IsDeleted && string.Equals(x.FullPath, layerPath, StringComparison.OrdinalIgnoreCase));
            return l?.Index ?? notFoundReturnValue;
        }

        public IEnumerator<Layer> GetEnumerator() => layers.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
