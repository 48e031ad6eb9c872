/*
 * Converts a depth between millimetres and the document's model units in either direction. Each
 * method returns its input unchanged when there is no document, when the factor is unusable, or
 * when an exception occurs. An exception is also logged.
 */
using System;
using Rhino;

namespace VELBEREX
{
    internal static class FENSABEX_CUT_Scale
    {
        public static double MillimetersToModel(RhinoDoc? rdoc, double depthMillimeters)
        {
            try
            {
                if (rdoc is null) return depthMillimeters;
                double factor = RhinoMath.UnitScale(UnitSystem.Millimeters, rdoc.ModelUnitSystem);
                // Unusable means a factor that is non-positive, NaN or infinite. In that case the
                // value passes through unscaled.
                if (factor <= 0.0 || double.IsNaN(factor) || double.IsInfinity(factor)) return depthMillimeters;
                return depthMillimeters * factor;
            }
            catch (Exception ex) { RhinoApp.WriteLine(ql.sc.Gk() + ex.Message); return depthMillimeters; }
        }

        public static double ModelToMillimeters(RhinoDoc? rdoc, double depthModel)
        {
            try
            {
                if (rdoc is null) return depthModel;
                // For a centimetre model the factor is 10, so 5 model units become 50 mm.
                double factor = RhinoMath.UnitScale(rdoc.ModelUnitSystem, UnitSystem.Millimeters);
                if (factor <= 0.0 || double.IsNaN(factor) || double.IsInfinity(factor)) return depthModel;
                return depthModel * factor;
            }
            catch (Exception ex) { RhinoApp.WriteLine(ql.sc.GL() + ex.Message); return depthModel; }
        }
    }
}
