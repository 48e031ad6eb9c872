/*
 * Draws a marker in the viewport foreground: a circle of Radius around MarkerPos plus a crosshair,
 * both in MarkColor. The caller sets the three properties, and every redraw reads their current
 * values. Drawing exceptions are caught so a bad value cannot break the redraw.
 */
using System;
using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.DocObjects;
using Rhino.Display;

namespace VELBEREX
{
    public class FENSABEX_BI_Conduit : DisplayConduit
    {
        private Point3d _markerPos;
        public Point3d MarkerPos { get => _markerPos; set => _markerPos = value; }
        private double _radius;
        public double Radius { get => _radius; set => _radius = value; }
        private System.Drawing.Color _markColor = System.Drawing.Color.Red;
        public System.Drawing.Color MarkColor { get => _markColor; set => _markColor = value; }

        /// <summary>
        /// DrawForeground runs on every redraw, so this flag limits error reporting to the first
        /// exception for each conduit instance.
        /// </summary>
        bool _errorReported;
        protected override void DrawForeground(DrawEventArgs e)
        {
            try
            {
                // A copy of world XY moved to the marker keeps the circle flat in a
                // world-horizontal plane at the marker's height.
                Plane markerPlane = Plane.WorldXY;
                markerPlane.Origin = MarkerPos;
                e.Display.DrawCircle(new Circle(markerPlane, Radius), MarkColor, 2);

                // crosshair for extra visibility in busy geometry
                double chHalf = Radius * 1.3;
                // Each crosshair arm reaches 1.3 times Radius from the center, so with Radius 10
                // it ends at 13, beyond the circle. The arms run along world X and Y.
                Point3d cl = new Point3d(MarkerPos.X - chHalf, MarkerPos.Y, MarkerPos.Z);
                Point3d cr = new Point3d(MarkerPos.X + chHalf, MarkerPos.Y, MarkerPos.Z);
                Point3d ctop = new Point3d(MarkerPos.X, MarkerPos.Y - chHalf, MarkerPos.Z);
                Point3d cbot = new Point3d(MarkerPos.X, MarkerPos.Y + chHalf, MarkerPos.Z);
                e.Display.DrawLine(new Line(cl, cr), MarkColor, 2);
                e.Display.DrawLine(new Line(ctop, cbot), MarkColor, 2);
            }
            catch (Exception ex)
            {
                if (!_errorReported)
                {
                    _errorReported = true;
                    RhinoApp.WriteLine(ql.sc.BJ() + ex.Message);
                }
            }
        }
    }
}
