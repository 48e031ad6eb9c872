// Stand-in for RhinoCommon's GetObject (not the real library): takes all, last or #3,#5 on the stand-in command line,
// and #3/#7 for part #7 of block instance #3 where sub-objects may be picked;
// with GroupSelect a picked object brings the other members of its groups.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Rhino.DocObjects;
using Rhino.Geometry;

namespace Rhino.Input.Custom
{
    public delegate bool GetObjectGeometryFilter(RhinoObject rhObject, GeometryBase geometry, ComponentIndex componentIndex);

    public class GetObject : GetBaseClass
    {
        readonly List<ObjRef> picked = new List<ObjRef>();
        bool preSelect = true;
        bool clearOnEntry = true;
        GetObjectGeometryFilter customFilter;

        public ObjectType GeometryFilter { get; set; } = ObjectType.AnyObject;
        public bool SubObjectSelect { get; set; } = true;
        public bool GroupSelect { get; set; }
        public bool DeselectAllBeforePostSelect { get; set; } = true;
        public bool AlreadySelectedObjectSelect { get; set; }

        public void EnablePreSelect(bool enable, bool ignoreUnacceptablePreselectedObjects) { preSelect = enable; }
        public void DisablePreSelect() { preSelect = false; }
        public void EnableClearObjectsOnEntry(bool enable) { clearOnEntry = enable; }
        public void EnableSelPrevious(bool enable) { }
        public void SetCustomGeometryFilter(GetObjectGeometryFilter filter) { customFilter = filter; }

        public int ObjectCount => picked.Count;
        public ObjRef Object(int index) => picked[index];
        public ObjRef[] Objects() => picked.ToArray();

        public GetResult Get() => GetMultiple(1, 1);

        public GetResult GetMultiple(int minimumNumber, int maximumNumber)
        {
            if (clearOnEntry) picked.Clear();
            var doc = RhinoDoc.ActiveDoc;
            if (doc == null) return result = GetResult.Cancel;
            if (preSelect)
            {
                var pre = doc.Objects.GetSelectedObjects(false, false).Where(Accepts).ToList();
                if (pre.Count > 0)
                {
                    picked.AddRange(pre.Select(o => new ObjRef(o)));
                    return result = GetResult.Object;
                }
            }
            if (DeselectAllBeforePostSelect) doc.Objects.UnselectAll();
            return Ask(token =>
            {
                if (SubObjectSelect && token.StartsWith("#") && token.Contains('/'))
                {
                    var part = ParsePart(doc, token);
                    if (part == null) { RhinoApp.WriteLine("No block part " + token + " here."); return GetResult.NoResult; }
                    picked.Add(part);
                    return GetResult.Object;
                }
                var found = Parse(doc, token, maximumNumber == 1);
                if (found == null || found.Count == 0) return found == null ? (GetResult?)null : GetResult.NoResult;
                picked.AddRange(found.Select(o => new ObjRef(o)));
                return GetResult.Object;
            });
        }

        /// <summary>The objects the token names; null for a token that names none; empty when refused with a message.</summary>
        List<RhinoObject> Parse(RhinoDoc doc, string token, bool single)
        {
            var list = new List<RhinoObject>();
            if (string.Equals(token, "all", StringComparison.OrdinalIgnoreCase))
                list.AddRange(doc.Objects.Where(PostAccepts));
            else if (string.Equals(token, "last", StringComparison.OrdinalIgnoreCase))
            {
                var last = doc.Objects.Where(PostAccepts).LastOrDefault();
                if (last != null) list.Add(last);
            }
            else if (token.StartsWith("#"))
            {
                foreach (var part in token.Split(','))
                {
                    if (!uint.TryParse(part.Trim().TrimStart('#'), NumberStyles.None, CultureInfo.InvariantCulture, out uint n)) return null;
                    var obj = doc.Objects.FindBySerialNumber(n);
                    if (obj == null || !PostAccepts(obj))
                    {
                        RhinoApp.WriteLine("Object " + part.Trim() + " is not accepted here.");
                        return new List<RhinoObject>();
                    }
                    if (!list.Contains(obj)) list.Add(obj);
                }
            }
            else return null;
            if (list.Count == 0)
            {
                RhinoApp.WriteLine("No objects accepted.");
                return list;
            }
            if (single) list.RemoveRange(1, list.Count - 1);
            else if (GroupSelect)
                foreach (var obj in list.ToArray())
                    foreach (int g in obj.Attributes.GetGroupList() ?? new int[0])
                        list.AddRange(doc.Groups.GroupMembers(g).Where(m => !list.Contains(m) && PostAccepts(m)));
            return list;
        }

        /// <summary>#N/#M: the part numbered M (as List prints the block definitions) of the block instance numbered N.</summary>
        ObjRef ParsePart(RhinoDoc doc, string token)
        {
            var n = token.Split('/').Select(s => uint.TryParse(s.TrimStart('#'), NumberStyles.None, CultureInfo.InvariantCulture, out uint v) ? v : 0).ToArray();
            if (n.Length != 2 || !(doc.Objects.FindBySerialNumber(n[0]) is InstanceObject instance) || !PostAccepts(instance)) return null;
            int index = instance.Parts().FindIndex(p => p.RuntimeSerialNumber == n[1]);
            return index < 0 ? null : new ObjRef(instance, new ComponentIndex(ComponentIndexType.InstanceDefinitionPart, index));
        }

        bool Accepts(RhinoObject obj) => obj.IsPickable() && (GeometryFilter & obj.ObjectType) != 0 &&
            (customFilter == null || customFilter(obj, obj.Geometry, new ComponentIndex(ComponentIndexType.InvalidType, -1)));
        bool PostAccepts(RhinoObject obj) => Accepts(obj) && (AlreadySelectedObjectSelect || obj.IsSelected(false) == 0);
    }
}
