// Stand-in for RhinoCommon's Mesh and SubD (not the real library): they carry their vertices; no limit surface is evaluated.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Rhino.DocObjects;

namespace Rhino.Geometry
{
    public class MeshVertexList : IEnumerable<Point3f>
    {
        internal List<Point3f> Items = new List<Point3f>();
        public int Count => Items.Count;
        public Point3f this[int index] => Items[index];
        public bool SetVertex(int index, Point3d vertex) { Items[index] = new Point3f((float)vertex.X, (float)vertex.Y, (float)vertex.Z); return true; }
        public IEnumerator<Point3f> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class MeshFaceList
    {
        internal List<int[]> Items = new List<int[]>();
    }

    public class Mesh : GeometryBase
    {
        public MeshVertexList Vertices { get; private set; } = new MeshVertexList();
        public MeshFaceList Faces { get; private set; } = new MeshFaceList();
        public override ObjectType ObjectType => ObjectType.Mesh;

        internal override IEnumerable<Point3d> ControlPoints() => Vertices.Select(v => (Point3d)v);
        internal override void ApplyTransform(Transform xform) { for (int i = 0; i < Vertices.Count; i++) Vertices.SetVertex(i, xform * Vertices[i]); }
        internal override GeometryBase Copy()
        {
            var m = (Mesh)base.Copy();
            m.Vertices = new MeshVertexList(); m.Vertices.Items.AddRange(Vertices.Items);
            m.Faces = new MeshFaceList(); m.Faces.Items.AddRange(Faces.Items.Select(f => (int[])f.Clone()));
            return m;
        }
        public Mesh DuplicateMesh() => (Mesh)Copy();
    }

    public enum SubDComponentLocation { ControlNet = 1 }

    public class SubDVertex
    {
        internal int Index;
        public Point3d ControlNetPoint { get; internal set; }
        public SubDVertex Next { get; internal set; }
        public ComponentIndex ComponentIndex() => new ComponentIndex(ComponentIndexType.SubdVertex, Index);
    }

    public class SubDVertexList
    {
        internal List<SubDVertex> Items = new List<SubDVertex>();
        public int Count => Items.Count;
        public SubDVertex First => Items.FirstOrDefault();
    }

    /// <summary>A SubD carried by its control-net vertices (those of the mesh it was made from).</summary>
    public class SubD : GeometryBase
    {
        public SubDVertexList Vertices { get; private set; } = new SubDVertexList();
        public override ObjectType ObjectType => ObjectType.SubD;

        void SetNet(IEnumerable<Point3d> points)
        {
            Vertices = new SubDVertexList();
            foreach (var p in points) Vertices.Items.Add(new SubDVertex { Index = Vertices.Count, ControlNetPoint = p });
            for (int i = 0; i + 1 < Vertices.Count; i++) Vertices.Items[i].Next = Vertices.Items[i + 1];
        }

        /// <summary>Moves the control-net vertices named; returns how many moved.</summary>
        public int TransformComponents(IEnumerable<ComponentIndex> components, Transform xform, SubDComponentLocation componentLocation)
        {
            int n = 0;
            foreach (var c in components.Where(c => c.ComponentIndexType == ComponentIndexType.SubdVertex && c.Index >= 0 && c.Index < Vertices.Count))
            {
                Vertices.Items[c.Index].ControlNetPoint = xform * Vertices.Items[c.Index].ControlNetPoint;
                n++;
            }
            return n;
        }

        public void ClearEvaluationCache() { }

        internal override IEnumerable<Point3d> ControlPoints() => Vertices.Items.Select(v => v.ControlNetPoint);
        internal override void ApplyTransform(Transform xform) { foreach (var v in Vertices.Items) v.ControlNetPoint = xform * v.ControlNetPoint; }
        internal override GeometryBase Copy() { var s = (SubD)base.Copy(); s.SetNet(ControlPoints().ToList()); return s; }
    }
}
