/*
 * Converts lengths between millimeters and the document's model units by multiplying with
 * RhinoMath.UnitScale. A null document, a non-positive, NaN or infinite scale, or an exception
 * returns the input unchanged, and an exception is also logged.
 */
using Rhino;
using Rhino.UI.Controls;
using System;

namespace VELBEREX
{
    static partial class UnitConversion
    {
        public static double MillimetersToModel(RhinoDoc doc, double value)
        {
            try
            {
                if (doc == null)
                {
                    return value;
                }

                // In a model set to meters the scale is 0.001, so 250 mm becomes 0.25.
                double scale = RhinoMath.UnitScale(UnitSystem.Millimeters, doc.ModelUnitSystem);
                if (scale <= 0.0 || double.IsNaN(scale) || double.IsInfinity(scale))
                {
                    return value;
                }

                return value * scale;
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine(ql.sc.Jq() + ex.Message);
                return value;
            }
        }

        public static double ModelToMillimeters(RhinoDoc doc, double value)
        {
            try
            {
                if (doc == null)
                {
                    return value;
                }

                // The reverse factor; from meters it is 1000, so 0.25 becomes 250.
                double scale = RhinoMath.UnitScale(doc.ModelUnitSystem, UnitSystem.Millimeters);
                if (scale <= 0.0 || double.IsNaN(scale) || double.IsInfinity(scale))
                {
                    return value;
                }

                return value * scale;
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine(ql.sc.JR() + ex.Message);
                return value;
            }
        }
    }
}
