/*
 * Scales a millimeter length into the document's model units, and returns the input unchanged when
 * there is no document or the conversion fails.
 */
using Rhino;

namespace Utilities
{
  internal static class UnitConversion
  {

    public static double FromMillimeters(RhinoDoc doc, double millimeters)
    {
      try
      {
        if (doc == null) return millimeters;
        double scale = RhinoMath.UnitScale(UnitSystem.Millimeters, doc.ModelUnitSystem);
        // Scales that are NaN, infinite or not positive pass the input through; a usable one
        // multiplies it, so 25.4 mm in an inch model gives 1.
        if (double.IsNaN(scale) || double.IsInfinity(scale) || scale <= 0.0) return millimeters;
        return millimeters * scale;
      }
      catch
      {
        return millimeters;
      }
    }
  }
}
