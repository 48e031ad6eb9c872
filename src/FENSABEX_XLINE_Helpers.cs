using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;

namespace VELBEREX
{
    /// <summary>
    /// Layer creation, point picking, xline creation, and "delete all of mine" for the 지우기 mode.
    /// </summary>
    public static class FENSABEX_XLINE_Helpers
    {
        /// <summary>
        /// Find the FENSABEX_XLINE layer, or create it in cyan if it does not exist.
        /// </summary>
        public static int EnsureLayer(RhinoDoc d)
        {
            int idx = d.Layers.FindByFullPath(FENSABEX_XLINE_Defaults.FIXED_LAYER, -1);
            if (idx >= 0) return idx;

            return d.Layers.Add(new Layer { Name = FENSABEX_XLINE_Defaults.FIXED_LAYER, Color = System.Drawing.Color.Cyan });
        }

        /// <summary>
        /// Pick the base point.
        /// </summary>
        public static bool PickBase(out Point3d picked)
        {
            picked = Point3d.Unset;
            GetPoint pp = new GetPoint();
            pp.SetCommandPrompt("Pick 외관선 reference (기준 점)");
            if (pp.Get() != GetResult.Point) return false;
            picked = pp.Point();
            return true;
        }

        /// <summary>
        /// Second-click direction pick with a rubber-band line from the base point.
        /// </summary>
        public static bool PickDirection(Point3d basePt, out Point3d picked)
        {
            picked = Point3d.Unset;
            GetPoint pp = new GetPoint();
            pp.SetCommandPrompt("Pick point for 외관선 direction");
            pp.SetBasePoint(basePt, true);
            pp.DrawLineFromPoint(basePt, true);
            if (pp.Get() != GetResult.Point) return false;
            picked = pp.Point();
            return true;
        }

        /// <summary>
        /// Pick the next point; returns false if the user pressed Esc / right-click (loop ends).
        /// </summary>
        public static bool PickNext(out Point3d picked)
        {
            picked = Point3d.Unset;
            GetPoint pp = new GetPoint();
            pp.SetCommandPrompt("Pick 외관선 reference (기준 점)");
            if (pp.Get() != GetResult.Point) return false;
            picked = pp.Point();
            return true;
        }

        public static System.Guid AddXline(RhinoDoc d, Point3d basePt, Vector3d dirUnit, int layerIndex, double totalLength, string colorToken)
        {
            double halfLen = totalLength * 0.5;
            Point3d pa = basePt - dirUnit * halfLen;
            Point3d pb = basePt + dirUnit * halfLen;
            Line ln = new Line(pa, pb);

            ObjectAttributes a = new ObjectAttributes();
            a.LayerIndex = layerIndex;
            a.LinetypeSource = ObjectLinetypeSource.LinetypeFromLayer;

            if (FENSABEX_XLINE_ColorCodec.IsByLayer(colorToken))
            {
                a.ColorSource = ObjectColorSource.ColorFromLayer;
            }
            else
            {
                a.ColorSource = ObjectColorSource.ColorFromObject;
                a.ObjectColor = FENSABEX_XLINE_ColorCodec.FromHex(colorToken);
            }

            return d.Objects.AddLine(ln, a);
        }

        /// <summary>
        /// Delete every object on the FENSABEX_XLINE layer. Returns the count deleted.
        /// </summary>
        public static int DeleteAllOnLayer(RhinoDoc d, int layerIndex)
        {
            System.Collections.Generic.List<System.Guid> ids = new System.Collections.Generic.List<System.Guid>();
            foreach (RhinoObject ro in d.Objects)
            {
                if (ro == null) continue;
                if (ro.Attributes.LayerIndex != layerIndex) continue;
                ids.Add(ro.Id);
            }
            int n = 0;
            foreach (System.Guid g in ids)
            {
                if (d.Objects.Delete(g, true)) n++;
            }
            return n;
        }
    }
}
