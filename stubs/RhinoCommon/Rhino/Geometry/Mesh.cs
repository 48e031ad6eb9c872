// Stand-in for RhinoCommon's Mesh and SubD (not the real library): they carry their vertices; no limit surface is evaluated.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Rhino.DocObjects;

namespace Rhino.Geometry
{
    public class MeshingParameters
    {
        public static MeshingParameters Default => new MeshingParameters();
    }

    public class MeshVertexList : IEnumerable<Point3f>
    {
        internal List<Point3f> Items = new List<Point3f>();
        public int Count => Items.Count;
        public Point3f this[int index] => Items[index];
        public int Add(double x, double y, double z) { Items.Add(new Point3f((float)x, (float)y, (float)z)); return Items.Count - 1; }
        public bool SetVertex(int index, Point3d vertex) { Items[index] = new Point3f((float)vertex.X, (float)vertex.Y, (float)vertex.Z); return true; }
        public IEnumerator<Point3f> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class MeshFaceList
    {
        internal List<int[]> Items = new List<int[]>();
        public int Count => Items.Count;
        public int AddFace(int vertex1, int vertex2, int vertex3) { Items.Add(new[] { vertex1, vertex2, vertex3 }); return Items.Count - 1; }
        public int AddFace(int vertex1, int vertex2, int vertex3, int vertex4) { Items.Add(new[] { vertex1, vertex2, vertex3, vertex4 }); return Items.Count - 1; }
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

        /// <summary>One mesh per face, of the face's triangles (a planar face's loop is fanned from its first corner).</summary>
        public static Mesh[] CreateFromBrep(Brep brep, MeshingParameters meshingParameters) => brep.FaceList.Select(f =>
        {
            var m = new Mesh();
            foreach (var t in f.Triangles())
                m.Faces.AddFace(m.VertexIndex(t[0]), m.VertexIndex(t[1]), m.VertexIndex(t[2]));
            return m;
        }).ToArray();

        int VertexIndex(Point3d p)
        {
            int i = Vertices.Items.FindIndex(v => ((Point3d)v).DistanceTo(p) <= 1e-6);
            return i >= 0 ? i : Vertices.Add(p.X, p.Y, p.Z);
        }
    }

    public enum SubDComponentLocation { Unset = 0, ControlNet = 1, Surface = 2 }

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

        public static SubD CreateFromMesh(Mesh mesh)
        {
            if (mesh == null || mesh.Vertices.Count == 0) return null;
            var s = new SubD();
            s.SetNet(mesh.Vertices.Select(v => (Point3d)v));
            return s;
        }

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
