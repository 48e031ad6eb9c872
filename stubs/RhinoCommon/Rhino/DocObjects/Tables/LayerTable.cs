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

        public Layer FindIndex(int index) => index >= 0 && index < layers.Count ? layers[index] : null;

        /// <summary>Copies the settings of newSettings into the layer at that index; objects that it hides or locks are
        /// unselected.</summary>
        public bool Modify(Layer newSettings, int layerIndex, bool quiet)
        {
            var layer = FindIndex(layerIndex);
            if (newSettings == null || layer == null || layer.IsDeleted) return false;
            if (!ReferenceEquals(layer, newSettings))
            {
                layer.Name = newSettings.Name;
                layer.ParentLayerId = newSettings.ParentLayerId;
                layer.IsVisible = newSettings.IsVisible;
                layer.IsLocked = newSettings.IsLocked;
                layer.Color = newSettings.Color;
                layer.LinetypeIndex = newSettings.LinetypeIndex;
                layer.PlotColor = newSettings.PlotColor;
                layer.PlotWeight = newSettings.PlotWeight;
            }
            if (layerIndex == CurrentLayerIndex) { layer.IsVisible = true; layer.IsLocked = false; }
            foreach (var o in Document.Objects) if (!o.IsPickable()) o.Selected = false;
            return true;
        }

        /// <summary>Deletes the layer and its sublayers; fails when one of them is current or holds objects.</summary>
        public bool Delete(int layerIndex, bool quiet)
        {
            var layer = FindIndex(layerIndex);
            if (layer == null || layer.IsDeleted) return false;
            var doomed = layers.Where(l => !l.IsDeleted && (l == layer || l.FullPath.StartsWith(layer.FullPath + "::", StringComparison.Ordinal))).ToList();
            if (doomed.Any(l => l.Index == CurrentLayerIndex || Document.Objects.Any(o => o.Attributes.LayerIndex == l.Index))) return false;
            foreach (var l in doomed) l.IsDeleted = true;
            return true;
        }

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
