/*
 * Converts lengths between millimetres and a document's model unit system using
 * RhinoMath.UnitScale, so the config file can store one stable unit. When the document is null,
 * the scale is zero, negative, NaN or infinite, or a call throws, the input comes back unchanged.
 */
using System;
using Rhino;
using Rhino.Input;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.DocObjects;
using Rhino.DocObjects.Tables;
using Rhino.UI;
using Rhino.Collections;
using Eto.Forms;
using Eto.Drawing;

namespace VELBEREX
{
    // Manage unit-system conversions between mm (used for the .cfg file as a
    // stable storage unit) and the active Rhino document's model units.
    internal static class FENSABEX_XLINE_Compat
    {
        public static double MmToModelUnits(RhinoDoc rdoc, double mm)
        {
            try
            {
                if (rdoc == null) return mm;
                // For a model in centimetres the scale is 0.1, so 50 mm becomes 5 model units;
                // ModelUnitsToMm uses the reverse scale of 10 to turn 5 back into 50.
                double scale = RhinoMath.UnitScale(UnitSystem.Millimeters, rdoc.ModelUnitSystem);
                if (scale <= 0 || double.IsNaN(scale) || double.IsInfinity(scale)) return mm;
                return mm * scale;
            }
            catch (Exception ex) { RhinoApp.WriteLine(ql.sc.MC() + ex.Message); return mm; }
        }

        public static double ModelUnitsToMm(RhinoDoc rdoc, double modelValue)
        {
            try
            {
                if (rdoc == null) return modelValue;
                double scale = RhinoMath.UnitScale(rdoc.ModelUnitSystem, UnitSystem.Millimeters);
                if (scale <= 0 || double.IsNaN(scale) || double.IsInfinity(scale)) return modelValue;
                return modelValue * scale;
            }
            catch (Exception ex) { RhinoApp.WriteLine(ql.sc.Mc() + ex.Message); return modelValue; }
        }
    }
}
