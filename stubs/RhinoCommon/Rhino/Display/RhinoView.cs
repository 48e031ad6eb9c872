// Stand-in for RhinoCommon's views and viewports (not the real library): four standard views on no screen, each with
// a construction plane and a fixed parallel projection (one pixel per unit, world origin at the client centre).
using System.Drawing;
using Rhino.DocObjects;
using Rhino.Geometry;

namespace Rhino.Display
{
    public enum DefinedViewportProjection { Top = 1 }

    public class RhinoView
    {
        internal RhinoView(RhinoViewport viewport) { ActiveViewport = viewport; }

        public RhinoViewport ActiveViewport { get; }

        public void Redraw() => DisplayConduit.Draw(this);
    }

    public class RhinoViewport
    {
        readonly Plane camera;
        ConstructionPlane cplane;

        /// <param name="camera">screen right, screen up, and towards the viewer</param>
        internal RhinoViewport(string name, Plane camera, Plane constructionPlane, bool perspective)
        {
            Name = name;
            this.camera = camera;
            cplane = new ConstructionPlane { Plane = constructionPlane };
            IsPerspectiveProjection = perspective;
        }

        public string Name { get; }
        public bool IsPerspectiveProjection { get; }
        public Rectangle Bounds { get; } = new Rectangle(0, 0, 800, 600);

        public Plane ConstructionPlane() => cplane.Plane;
        public ConstructionPlane GetConstructionPlane() => new ConstructionPlane { Plane = cplane.Plane };
        public void SetConstructionPlane(Plane plane) { cplane = new ConstructionPlane { Plane = plane }; }
        public void SetConstructionPlane(ConstructionPlane cplane) { this.cplane = new ConstructionPlane { Plane = cplane.Plane }; }

        /// <summary>World to screen: x right and y down in pixels from the client's corner, z towards the viewer.</summary>
        Transform WorldToScreen()
        {
            double cx = Bounds.Width / 2.0, cy = Bounds.Height / 2.0;
            Vector3d x = camera.XAxis, y = camera.YAxis, z = camera.ZAxis;
            return new Transform(1)
            {
                M00 = x.X, M01 = x.Y, M02 = x.Z, M03 = cx,
                M10 = -y.X, M11 = -y.Y, M12 = -y.Z, M13 = cy,
                M20 = z.X, M21 = z.Y, M22 = z.Z,
            };
        }

        public Transform GetTransform(CoordinateSystem sourceSystem, CoordinateSystem destinationSystem)
        {
            var toScreen = WorldToScreen();
            toScreen.TryGetInverse(out var fromScreen);
            var from = sourceSystem == CoordinateSystem.Screen ? fromScreen : Transform.Identity;
            var to = destinationSystem == CoordinateSystem.Screen ? toScreen : Transform.Identity;
            return to * from;
        }

        public Point2d WorldToClient(Point3d worldPoint)
        {
            var p = WorldToScreen() * worldPoint;
            return new Point2d(p.X, p.Y);
        }

        public Line ClientToWorld(Point2d clientPoint)
        {
            GetFrustumLine(clientPoint.X, clientPoint.Y, out var line);
            return line;
        }

        /// <summary>The line through a client point, from near (towards the viewer) to far.</summary>
        public bool GetFrustumLine(double screenX, double screenY, out Line worldLine)
        {
            WorldToScreen().TryGetInverse(out var fromScreen);
            worldLine = new Line(fromScreen * new Point3d(screenX, screenY, 1000), fromScreen * new Point3d(screenX, screenY, -1000));
            return true;
        }
    }
}

namespace Rhino.DocObjects
{
    public enum CoordinateSystem { World = 0, Screen = 3 }

    public enum DisplayMode { Wireframe = 1 }

    public class ConstructionPlane
    {
        public Plane Plane { get; set; } = Plane.WorldXY;
    }
}
