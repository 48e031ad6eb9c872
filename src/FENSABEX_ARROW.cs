/*
 * Adds a command that draws an arc-shaped dimension line with arrowheads as a single curve.
 * RunCommand loads the stored settings from the document, shows the modal dialog, saves the
 * accepted settings and then has the user pick three points that define the target arc. Arcs not
 * longer than the arrow length are rejected, with the length doubled when both ends get arrows.
 * The arc then goes to BuildArrow, and the resulting PolyCurve is added on the current layer.
 * BuildArrow works in the arc's own plane and uses PointOnArc and TangentAt to place every point
 * by its polar angle around the arc center.
 */
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.UI;

using System;
using System.Globalization;

namespace VELBEREX
{
    public class FENSABEX_ARROW : Command
    {
        public override string EnglishName => "FENSABEX_ARROW";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                RhinoDoc activeDoc = RhinoDoc.ActiveDoc;

                if (activeDoc == null)
                {
                    RhinoApp.WriteLine("No active Rhino document.");
                    return Result.Failure;
                }

                // The stored settings seed the dialog, and ShowModal returns the edited settings,
                // or null when no result comes back.
                FENSABEX_ARROW_Result initial = FENSABEX_ARROW_CfgIO.Load(activeDoc);
                FENSABEX_ARROW_Result result = new FENSABEX_ARROW_Dialog(initial).ShowModal(RhinoEtoApp.MainWindow);

                // A null result or a result whose Accepted is not true ends the command as
                // cancelled, without saving or picking anything.
                if (result == null || result.Accepted != true)
                {
                    return Result.Cancel;
                }

                // Settings are saved before the arc is picked, so a cancelled pick still keeps the
                // values the user just accepted.
                FENSABEX_ARROW_CfgIO.Save(activeDoc, result);

                Arc arc;
                if (!GetTargetArc(out arc))
                {
                    return Result.Cancel;
                }

                double arcLength = arc.Length;

                // Both needs room for two arrows. For example, Length 5 with Both requires more
                // than 10, while Start or End requires more than 5.
                double requiredLength = result.Mode == FENSABEX_ARROW_Mode.Both
                    ? result.Length * 2.0
                    : result.Length;

                // The comparison uses <=, so an arc exactly as long as the required length is also
                // rejected.
                if (arcLength <= requiredLength)
                {
                    RhinoApp.WriteLine("The target arc is too short for the selected arrow mode.");
                    RhinoApp.WriteLine("Arc angle: " + arcLength.ToString("0.######", CultureInfo.InvariantCulture)
                        + " [rad], Required: " + requiredLength.ToString("0.######", CultureInfo.InvariantCulture) + " [rad]");

                    Eto.Forms.MessageBox.Show(
                        "The target arc is too short for the selected arrow mode.",
                        "Dimension Arrow",
                        Eto.Forms.MessageBoxButtons.OK,
                        Eto.Forms.MessageBoxType.Warning,
                        Eto.Forms.MessageBoxDefaultButton.Default);

                    return Result.Failure;
                }

                PolyCurve arrow = BuildArrow(arc, result.Length, result.Width, result.Mode);

                if (arrow == null || !arrow.IsValid)
                {
                    RhinoApp.WriteLine("Failed to create dimension arrow.");
                    return Result.Failure;
                }

                // The arrow takes the current layer; the other attributes stay at their defaults.
                ObjectAttributes attr = new ObjectAttributes();
                attr.LayerIndex = activeDoc.Layers.CurrentLayerIndex;

                Guid addedId = activeDoc.Objects.AddCurve(arrow, attr);

                if (addedId == Guid.Empty)
                {
                    RhinoApp.WriteLine("Failed to add dimension arrow to Rhino document.");
                    return Result.Failure;
                }

                activeDoc.Views.Redraw();
                return Result.Success;
            }
            catch (Exception ex)
            {
                // Any exception from the dialog, the picks or the geometry is reported on the
                // command line and turned into a Failure result.
                RhinoApp.WriteLine("FENSABEX command execution error. Command: " + EnglishName + " / Error: " + ex.Message);
                RhinoApp.WriteLine("Please check the selected object and document settings.");
                return Result.Failure;
            }
        }

        /// <summary>
        /// Returns false on any cancelled or non-point pick, and also when the three points give an
        /// invalid arc. The arc is returned only on success.
        /// </summary>
        static bool GetTargetArc(out Arc arc)
        {
            // Assigned first so the out value is defined on every early return.
            arc = Arc.Unset;

            GetPoint gp1 = new GetPoint();
            gp1.SetCommandPrompt("Pick Arc Start Point");

            if (gp1.Get() != Rhino.Input.GetResult.Point)
            {
                return false;
            }

            Point3d start = gp1.Point();

            GetPoint gp2 = new GetPoint();
            gp2.SetCommandPrompt("Pick Arc Middle Point");
            // While the middle point is picked, a gray line from the start point to the cursor is
            // shown as a guide.
            gp2.DynamicDraw += delegate (object sender, GetPointDrawEventArgs e)
            {
                try
                {
                    e.Display.DrawLine(start, e.CurrentPoint, System.Drawing.Color.Gray, 1);
                }
                catch
                { }
            };

            if (gp2.Get() != Rhino.Input.GetResult.Point)
            {
                return false;
            }

            Point3d middle = gp2.Point();

            GetPoint gp3 = new GetPoint();
            gp3.SetCommandPrompt("Pick Arc End Point");
            // The third pick previews the three-point arc through the cursor. Exceptions in the
            // preview are swallowed so a bad frame does not end the pick.
            gp3.DynamicDraw += delegate (object sender, GetPointDrawEventArgs e)
            {
                try
                {
                    Arc preview = new Arc(start, middle, e.CurrentPoint);

                    if (preview.IsValid)
                    {
                        e.Display.DrawArc(preview, System.Drawing.Color.Cyan, 2);
                    }
                }
                catch
                { }
            };

            if (gp3.Get() != Rhino.Input.GetResult.Point)
            {
                return false;
            }

            Point3d end = gp3.Point();

            // The arc runs from start through middle to end. Collinear points make it invalid.
            Arc target = new Arc(start, middle, end);

            if (!target.IsValid)
            {
                RhinoApp.WriteLine("Invalid arc. The three points probably lie on same line.");
                return false;
            }

            arc = target;
            return true;
        }

        /// <summary>
        /// Returns null when a requested arrow cannot be built. Otherwise it returns, in order, the
        /// start arrow outline, the remaining arc and the end arrow outline, as selected by mode.
        /// </summary>
        static PolyCurve BuildArrow(Arc baseArc, double len, double wid, FENSABEX_ARROW_Mode mode)
        {
            // The arrow length is turned into a central angle. For example, len 5 on radius 50
            // gives 0.1 rad.
            double arrowAngle = len / baseArc.Radius;

            // One arrow must leave some of the arc uncovered. For example, an arc of 1.0 rad takes
            // arrows shorter than 1.0 rad.
            if (arrowAngle >= baseArc.Angle)
            {
                return null;
            }

            Plane plane = baseArc.Plane;
            Point3d center = baseArc.Center;
            double radius = baseArc.Radius;

            double startAngle = baseArc.StartAngle;
            double endAngle = baseArc.EndAngle;

            double halfWid = wid * 0.5;

            PolyCurve pc = new PolyCurve();

            bool addStart = mode == FENSABEX_ARROW_Mode.Start || mode == FENSABEX_ARROW_Mode.Both;
            bool addEnd = mode == FENSABEX_ARROW_Mode.End || mode == FENSABEX_ARROW_Mode.Both;

            if (addStart)
            {
                // The start arrow has its tip p0 at the arc start and its base p2 one arrow angle
                // further along.
                double a0 = startAngle;
                double a2 = startAngle + arrowAngle;

                Point3d p0 = PointOnArc(plane, center, radius, a0);
                Point3d p2 = PointOnArc(plane, center, radius, a2);

                Vector3d tan2 = TangentAt(plane, a2);
                // The plane normal crossed with the tangent (-sin, cos) gives (-cos, -sin), which
                // is the radial unit direction pointing toward the center.
                Vector3d outside2 = Vector3d.CrossProduct(plane.ZAxis, tan2);

                if (!outside2.Unitize())
                {
                    return null;
                }

                // The base corners lie half the width either side of p2. For example, width 2 puts
                // wingStart 1 unit toward the center and wingEnd 1 unit away from it.
                Point3d wingStart = p2 + outside2 * halfWid;
                Point3d wingEnd = p2 - outside2 * halfWid;

                double am = (a0 + a2) * 0.5;
                Point3d pm = PointOnArc(plane, center, radius, am);

                // The side points sit a quarter of the width off the arc at the arrow's mid angle,
                // so each flank curves through them from the tip to a corner.
                Point3d sideOut = pm + outside2 * (halfWid * 0.5);
                Point3d sideIn = pm - outside2 * (halfWid * 0.5);

                Arc wingArc1 = new Arc(wingStart, sideOut, p0);
                Arc wingArc2 = new Arc(p0, sideIn, wingEnd);

                // Where three points give no valid arc, such as when they are collinear, the flank
                // falls back to a straight line between the same ends.
                if (wingArc1.IsValid)
                {
                    pc.Append(wingArc1);
                }
                else
                {
                    pc.Append(new LineCurve(wingStart, p0));
                }

                if (wingArc2.IsValid)
                {
                    pc.Append(wingArc2);
                }
                else
                {
                    pc.Append(new LineCurve(p0, wingEnd));
                }

                // The base line closes the outline, and the last segment returns to p2 so the next
                // piece, the main arc, can begin there.
                pc.Append(new LineCurve(wingEnd, wingStart));
                pc.Append(new LineCurve(wingStart, p2));
            }

            // The main arc covers what the arrows leave. For example, angles 0 to 1.0 with
            // arrowAngle 0.1 and Both give 0.1 to 0.9.
            double restStart = startAngle + (addStart ? arrowAngle : 0.0);
            double restEnd = endAngle - (addEnd ? arrowAngle : 0.0);

            if (restEnd > restStart)
            {
                Point3d p1 = PointOnArc(plane, center, radius, restStart);
                Point3d pm = PointOnArc(plane, center, radius, (restStart + restEnd) * 0.5);
                Point3d p3 = PointOnArc(plane, center, radius, restEnd);

                // The main arc is rebuilt through its mid-angle point so it follows the base arc
                // between the trimmed ends.
                Arc mainArc = new Arc(p1, pm, p3);

                if (mainArc.IsValid)
                {
                    pc.Append(mainArc);
                }
            }

            if (addEnd)
            {
                // The end arrow mirrors the start arrow: p0 is the base where the main arc stops,
                // and p2 is the tip at the arc end.
                double a0 = endAngle - arrowAngle;
                double a2 = endAngle;

                Point3d p0 = PointOnArc(plane, center, radius, a0);
                Point3d p2 = PointOnArc(plane, center, radius, a2);

                Vector3d tan0 = TangentAt(plane, a0);
                Vector3d outside0 = Vector3d.CrossProduct(plane.ZAxis, tan0);

                if (!outside0.Unitize())
                {
                    return null;
                }

                Point3d wingStart = p0 + outside0 * halfWid;
                Point3d wingEnd = p0 - outside0 * halfWid;

                double am = (a0 + a2) * 0.5;
                Point3d pm = PointOnArc(plane, center, radius, am);

                Point3d sideOut = pm + outside0 * (halfWid * 0.5);
                Point3d sideIn = pm - outside0 * (halfWid * 0.5);

                // This outline begins at p0 so it continues from the end of the main arc, then
                // crosses the base.
                pc.Append(new LineCurve(p0, wingStart));
                pc.Append(new LineCurve(wingStart, wingEnd));

                // The flanks run from the outer corner through sideIn to the tip, then back
                // through sideOut to wingStart, which closes the outline.
                Arc wingArc1 = new Arc(wingEnd, sideIn, p2);
                Arc wingArc2 = new Arc(p2, sideOut, wingStart);

                if (wingArc1.IsValid)
                {
                    pc.Append(wingArc1);
                }
                else
                {
                    pc.Append(new LineCurve(wingEnd, p2));
                }

                if (wingArc2.IsValid)
                {
                    pc.Append(wingArc2);
                }
                else
                {
                    pc.Append(new LineCurve(p2, wingStart));
                }
            }

            return pc;
        }

        /// <summary>
        /// Polar point on the plane. For example, angle 0 gives center + radius·XAxis, and π/2
        /// gives center + radius·YAxis.
        /// </summary>
        static Point3d PointOnArc(Plane plane, Point3d center, double radius, double angle)
        {
            return center
                + Math.Cos(angle) * radius * plane.XAxis
                + Math.Sin(angle) * radius * plane.YAxis;
        }

        /// <summary>
        /// The direction of increasing angle at that point, which is the derivative of PointOnArc
        /// scaled to unit length.
        /// </summary>
        static Vector3d TangentAt(Plane plane, double angle)
        {
            Vector3d tangent =
                (-Math.Sin(angle) * plane.XAxis)
                + (Math.Cos(angle) * plane.YAxis);

            tangent.Unitize();
            return tangent;
        }
    }
}
