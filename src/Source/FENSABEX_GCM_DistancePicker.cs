/*
 * Point getter for picking a distance. While the cursor moves, it draws a line from the fixed
 * start point to the cursor and labels the line with the formatted distance. The caller reads the
 * picked point afterwards and measures the distance itself.
 */
using Eto.Forms;
using Rhino;
using Rhino.Display;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using System;

namespace VELBEREX
{
    /// <summary>
    /// Distance picker. Draws a green line from the start point to the cursor
    /// and shows the current distance in a red text dot.
    /// </summary>
    public class FENSABEX_GCM_DistancePicker : GetPoint
    {
        private Point3d _start;
        private RhinoDoc _rdoc;

        public FENSABEX_GCM_DistancePicker(Point3d start, RhinoDoc rdoc)
        {
            _start = start;
            _rdoc = rdoc;
        }

        protected override void OnDynamicDraw(GetPointDrawEventArgs e)
        {
            try
            {
                double dist = _start.DistanceTo(e.CurrentPoint);

                e.Display.DrawLine(_start, e.CurrentPoint,
                    System.Drawing.Color.Green, 1);

                var screenPt = e.Viewport.WorldToClient(e.CurrentPoint);
                // The label is moved 30 pixels up in screen space, where client Y grows downward.
                // It is then mapped back to a world point on that pixel's view line, so the dot
                // stays just above the cursor at any zoom.
                Point2d textPt = new Point2d(screenPt.X, screenPt.Y - 30);
                Point3d worldTextPt = e.Viewport.ClientToWorld(textPt).From;
                e.Display.DrawDot(worldTextPt,
                    _rdoc.FormatNumber(dist),
                    System.Drawing.Color.Red,
                    System.Drawing.Color.White);
            }
            catch (Exception ex)
            {
                FENSABEX_GCM_Config.Error("DrawDynamic failed", ex.Message);
            }
        }
    }
}
