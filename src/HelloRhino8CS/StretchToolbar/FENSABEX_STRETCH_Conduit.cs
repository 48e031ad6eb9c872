/*
 * Draws two caller-filled point lists in the viewport foreground on each redraw: every point in
 * AllPts as a small gold dot and every point in CaughtPts as a larger cyan dot.
 */
using System.Collections.Generic;
using Rhino.Geometry;
using Rhino.Display;
using System.Drawing;

namespace A
{
    static class H
    {
        public static void A(string o) {}
    } //end class

}// end namespace

namespace VELBEREX
{
using A;

    public class FENSABEX_STRETCH_Conduit : DisplayConduit
    {
        public List<Point3d> AllPts = new List<Point3d>();
        public List<Point3d> CaughtPts = new List<Point3d>();

        protected override void DrawForeground(DrawEventArgs e)
        {
            try
            {
                foreach (Point3d p in AllPts)
                {
                    e.Display.DrawPoint(p, PointStyle.Simple, 4, System.Drawing.Color.Gold);
                }

                // Drawn after AllPts, so a caught point that is also in AllPts shows its larger
                // cyan dot over the gold one.
                foreach (Point3d p in CaughtPts)
                {
                    e.Display.DrawPoint(p, PointStyle.Simple, 7, System.Drawing.Color.Cyan);
                }
            }
            catch { }
        }
    }
    //end main class
}// end namespace
