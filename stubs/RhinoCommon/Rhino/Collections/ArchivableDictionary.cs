// Stand-in for RhinoCommon's ArchivableDictionary (not the real library): user data by key.
using System;
using System.Collections.Generic;

namespace Rhino.Collections
{
    public class ArchivableDictionary
    {
        readonly Dictionary<string, object> items = new Dictionary<string, object>();
        public object this[string key] => items[key];
        public bool ContainsKey(string key) => items.ContainsKey(key);
        public bool Set(string key, bool val) { items[key] = val; return true; }
        public bool Set(string key, Guid val) { items[key] = val; return true; }
    }
}
