// Stand-in for RhinoCommon's GroupTable and Group (not the real library): groups are kept by index; membership
// is in each object's attributes, as in Rhino.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.DocObjects
{
    public class Group
    {
        public string Name { get; internal set; }
        public int Index { get; internal set; }
        public bool IsDeleted { get; internal set; }
    }
}

namespace Rhino.DocObjects.Tables
{
    public class GroupTable
    {
        readonly List<Group> groups = new List<Group>();

        internal GroupTable(RhinoDoc doc) { Document = doc; }

        public RhinoDoc Document { get; }
        public int Count => groups.Count;
        public Group FindIndex(int groupIndex) => groupIndex >= 0 && groupIndex < Count ? groups[groupIndex] : null;

        /// <summary>An unnamed group.</summary>
        public int Add() => Add(null, Enumerable.Empty<Guid>());
        public int Add(IEnumerable<Guid> objectIds) => Add(null, objectIds);

        /// <summary>A new group of those objects; -1 when another group has that name.</summary>
        public int Add(string groupName, IEnumerable<Guid> objectIds)
        {
            if (!string.IsNullOrEmpty(groupName) && groups.Any(g => !g.IsDeleted && string.Equals(g.Name, groupName, StringComparison.OrdinalIgnoreCase))) return -1;
            var group = new Group { Name = groupName ?? "", Index = Count };
            groups.Add(group);
            AddToGroup(group.Index, objectIds);
            return group.Index;
        }

        public bool AddToGroup(int groupIndex, IEnumerable<Guid> objectIds)
        {
            var group = FindIndex(groupIndex);
            if (group == null || group.IsDeleted) return false;
            foreach (var id in objectIds) Document.Objects.FindId(id)?.Attributes.AddToGroup(groupIndex);
            return true;
        }

        public RhinoObject[] GroupMembers(int groupIndex) =>
            Document.Objects.Where(o => o.Attributes.GetGroupList()?.Contains(groupIndex) == true).ToArray();

        /// <summary>Deletes the group; its objects stay, out of the group.</summary>
        public bool Delete(int groupIndex)
        {
            var group = FindIndex(groupIndex);
            if (group == null || group.IsDeleted) return false;
            foreach (var o in GroupMembers(groupIndex)) o.Attributes.RemoveFromGroup(groupIndex);
            group.IsDeleted = true;
            return true;
        }
    }
}
