/*
 * Converts lengths between millimeters and the document's model unit system using
 * RhinoMath.UnitScale. Both methods return the input unchanged when the document is null, when the
 * scale is not a positive finite number, or when the conversion throws.
 */
using Rhino;
using Rhino.Display;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;

using System;

namespace VELBEREX
{
    internal static partial class UnitConversion
    {
        /// <summary>
        /// Millimeters to model units. For example, in a centimeter model, 10 becomes 10 × 0.1 = 1.
        /// </summary>
        public static double FromMillimeters(Rhino.RhinoDoc doc, double value)
        {
            try
            {
                if (doc == null)
                {
                    return value;
                }

                double scale = Rhino.RhinoMath.UnitScale(Rhino.UnitSystem.Millimeters, doc.ModelUnitSystem);

                if (scale <= 0.0 || double.IsNaN(scale) || double.IsInfinity(scale))
                {
                    return value;
                }

                return value * scale;
            }
            catch (Exception ex)
            {
                Rhino.RhinoApp.WriteLine("[FENSABEX_ARROW] Unit conversion error: " + ex.Message);
                return value;
            }
        }

        /// <summary>
        /// Model units to millimeters. For example, in a centimeter model, 1 becomes 1 × 10 = 10.
        /// </summary>
        public static double ToMillimeters(Rhino.RhinoDoc doc, double value)
        {
            try
            {
                if (doc == null)
                {
                    return value;
                }

                double scale = Rhino.RhinoMath.UnitScale(doc.ModelUnitSystem, Rhino.UnitSystem.Millimeters);

                if (scale <= 0.0 || double.IsNaN(scale) || double.IsInfinity(scale))
                {
                    return value;
                }

                return value * scale;
            }
            catch (Exception ex)
            {
                Rhino.RhinoApp.WriteLine("[FENSABEX_ARROW] Unit conversion error: " + ex.Message);
                return value;
            }
        }
    }
}
