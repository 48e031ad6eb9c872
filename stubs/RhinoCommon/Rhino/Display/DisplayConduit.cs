// Stand-in for RhinoCommon's Rhino.Display conduits and pipeline (not the real library): no renderer, so draw calls
// record nothing; a redraw runs the draw code of every enabled conduit once.
using System.Collections.Generic;
using System.Drawing;
using Rhino.DocObjects;
using Rhino.Geometry;

namespace Rhino.Display
{
    public enum PointStyle { Simple = 0, ControlPoint = 1 }

    public class DisplayPipeline
    {
        internal DisplayPipeline() { }

        public void DrawPoint(Point3d point, Color color) { }
        public void DrawPoint(Point3d point, PointStyle style, int radius, Color color) { }
        public void DrawLine(Point3d from, Point3d to, Color color, int thickness) { }
        public void DrawLine(Line line, Color color, int thickness) { }
        public void DrawDottedLine(Point3d from, Point3d to, Color color) { }
        public void DrawArrow(Line line, Color color) { }
        public void DrawCurve(Curve curve, Color color, int thickness) { }
        public void DrawCircle(Circle circle, Color color, int thickness) { }
        public void DrawArc(Arc arc, Color color, int thickness) { }
        public void DrawDot(Point3d worldPosition, string text, Color dotColor, Color textColor) { }
        public void DrawObject(RhinoObject rhinoObject, Transform xform) { }
        public void Draw3dText(string text, Color color, Plane textPlane, double height, string fontface) { }
        public void Draw3dText(string text, Color color, Plane textPlane, double height, string fontface, bool bold, bool italic,
            TextHorizontalAlignment horizontalAlignment, TextVerticalAlignment verticalAlignment) { }
        public void Draw2dText(string text, Color color, Point2d screenCoordinate, bool middleJustified, int height) { }
    }

    public class DrawEventArgs : System.EventArgs
    {
        internal DrawEventArgs(RhinoView view) { Viewport = view.ActiveViewport; }
        public DisplayPipeline Display { get; } = new DisplayPipeline();
        public RhinoViewport Viewport { get; }
    }

    public abstract class DisplayConduit
    {
        static readonly List<DisplayConduit> enabled = new List<DisplayConduit>();

        public bool Enabled
        {
            get => enabled.Contains(this);
            set { enabled.Remove(this); if (value) enabled.Add(this); }
        }

        protected virtual void DrawForeground(DrawEventArgs e) { }

        /// <summary>What a redraw of the view does: each enabled conduit's draw code, once.</summary>
        internal static void Draw(RhinoView view)
        {
            foreach (var conduit in enabled.ToArray()) conduit.DrawForeground(new DrawEventArgs(view));
        }
    }
}
