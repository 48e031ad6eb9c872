// Stand-in for RhinoCommon's LinetypeTable, HatchPatternTable and StringTable (not the real library): the linetypes
// and hatch patterns of a new Rhino document, and the document's user strings.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.DocObjects
{
    public class Linetype
    {
        public string Name { get; internal set; }
        /// <summary>-1 for Continuous, which is built in and not in the table.</summary>
        public int Index { get; internal set; }
    }

    public class HatchPattern
    {
        public string Name { get; internal set; }
        public int Index { get; internal set; }
    }
}

namespace Rhino.DocObjects.Tables
{
    public class LinetypeTable
    {
        static readonly Linetype continuous = new Linetype { Name = "Continuous", Index = -1 };
        readonly List<Linetype> linetypes = new[] { "Border", "Center", "DashDot", "Dashed", "Dots", "Hidden" }
            .Select((n, i) => new Linetype { Name = n, Index = i }).ToList();

        public int Count => linetypes.Count;
        public Linetype this[int index] => linetypes[index];

        public Linetype FindName(string name) =>
            new[] { continuous }.Concat(linetypes).FirstOrDefault(l => string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase));

        public int Find(string name) => FindName(name)?.Index ?? -1;
    }

    public class HatchPatternTable
    {
        readonly List<HatchPattern> patterns = new[] { "Solid", "Hatch1", "Hatch2", "Hatch3", "HatchDash", "Grid", "Grid60", "Plus", "Squares" }
            .Select((n, i) => new HatchPattern { Name = n, Index = i }).ToList();

        public int Count => patterns.Count;
        public HatchPattern this[int index] => patterns[index];
    }

    public class StringTable
    {
        readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        public string GetValue(string key) => key != null && strings.TryGetValue(key, out var v) ? v : null;

        public string SetString(string key, string value)
        {
            var old = GetValue(key);
            if (value == null) strings.Remove(key); else strings[key] = value;
            return old;
        }
    }
}
