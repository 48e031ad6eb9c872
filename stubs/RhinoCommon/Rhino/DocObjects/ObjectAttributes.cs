// Stand-in for RhinoCommon's ObjectAttributes, its sources and modes, ObjectEnumeratorSettings and the user
// dictionary (not the real library).
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Rhino.DocObjects
{
    public enum ObjectMode { Normal = 0, Hidden = 1, Locked = 2 }
    public enum ObjectColorSource { ColorFromLayer = 0, ColorFromObject = 1, ColorFromMaterial = 2, ColorFromParent = 3 }
    public enum ObjectLinetypeSource { LinetypeFromLayer = 0, LinetypeFromObject = 1 }
    public enum ObjectPlotColorSource { PlotColorFromObject = 1 }
    public enum ObjectPlotWeightSource { PlotWeightFromObject = 1 }

    public class ObjectAttributes
    {
        List<int> groups = new List<int>();
        Dictionary<string, string> userStrings = new Dictionary<string, string>();

        public int LayerIndex { get; set; }
        public string Name { get; set; } = "";
        public ObjectMode Mode { get; set; }
        public ObjectColorSource ColorSource { get; set; }
        public Color ObjectColor { get; set; } = Color.Black;
        public ObjectLinetypeSource LinetypeSource { get; set; }
        public int LinetypeIndex { get; set; } = -1;
        public ObjectPlotColorSource PlotColorSource { get; set; }
        public Color PlotColor { get; set; } = Color.Black;
        public ObjectPlotWeightSource PlotWeightSource { get; set; }
        public double PlotWeight { get; set; }
        public int DisplayOrder { get; set; }
        public Collections.ArchivableDictionary UserDictionary { get; private set; } = new Collections.ArchivableDictionary();

        /// <summary>The colour the object shows: its own when set by object, else its layer's (no materials, no parents).</summary>
        public Color DrawColor(RhinoDoc document) =>
            ColorSource == ObjectColorSource.ColorFromObject || LayerIndex < 0 || LayerIndex >= document.Layers.Count ? ObjectColor : document.Layers[LayerIndex].Color;

        public int[] GetGroupList() => groups.Count == 0 ? null : groups.ToArray();
        public void AddToGroup(int groupIndex) { if (groupIndex >= 0 && !groups.Contains(groupIndex)) groups.Add(groupIndex); }
        public void RemoveFromGroup(int groupIndex) => groups.Remove(groupIndex);
        public void RemoveFromAllGroups() => groups.Clear();

        public bool SetUserString(string key, string value)
        {
            if (string.IsNullOrEmpty(key)) return false;
            if (value == null) userStrings.Remove(key); else userStrings[key] = value;
            return true;
        }

        public string GetUserString(string key) => key != null && userStrings.TryGetValue(key, out var v) ? v : null;

        public System.Collections.Specialized.NameValueCollection GetUserStrings()
        {
            var all = new System.Collections.Specialized.NameValueCollection();
            foreach (var kv in userStrings) all.Add(kv.Key, kv.Value);
            return all;
        }

        public ObjectAttributes Duplicate()
        {
            var copy = (ObjectAttributes)MemberwiseClone();
            copy.groups = new List<int>(groups);
            copy.userStrings = new Dictionary<string, string>(userStrings);
            copy.UserDictionary = UserDictionary.Duplicate();
            return copy;
        }
    }

    /// <summary>Which objects GetObjectList gives; hidden and locked cover objects on hidden and locked layers.</summary>
    public class ObjectEnumeratorSettings
    {
        public bool NormalObjects { get; set; } = true;
        public bool LockedObjects { get; set; } = true;
        public bool HiddenObjects { get; set; }
        public bool DeletedObjects { get; set; }
        public bool ReferenceObjects { get; set; } = true;
        public bool IncludeLights { get; set; }
        public bool IncludeGrips { get; set; }
        public int LayerIndexFilter { get; set; } = -1;
        public ObjectType ObjectTypeFilter { get; set; } = ObjectType.AnyObject;

        internal bool Accepts(RhinoObject o)
        {
            if (o.IsDeleted && !DeletedObjects) return false;
            if ((o.ObjectType & ObjectTypeFilter) == 0) return false;
            if (LayerIndexFilter >= 0 && o.Attributes.LayerIndex != LayerIndexFilter) return false;
            return o.IsHiddenInDoc ? HiddenObjects : o.IsLockedInDoc ? LockedObjects : NormalObjects;
        }
    }
}

namespace Rhino.Collections
{
    public class ArchivableDictionary
    {
        readonly Dictionary<string, object> items = new Dictionary<string, object>();

        public object this[string key] => items[key];
        public bool ContainsKey(string key) => items.ContainsKey(key);
        public ICollection<string> Keys => items.Keys;
        public void Set(string key, bool val) => items[key] = val;
        public void Set(string key, System.Guid val) => items[key] = val;

        internal ArchivableDictionary Duplicate()
        {
            var copy = new ArchivableDictionary();
            foreach (var kv in items) copy.items[kv.Key] = kv.Value;
            return copy;
        }
    }
}
