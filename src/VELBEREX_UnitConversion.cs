using Rhino;

namespace UnitConversion
{
    internal static class MillimeterScale
    {
        // Converts a length given in millimeters into the document's model units.
        public static double ToModelUnits(RhinoDoc doc, double millimeters)
        {
            if (doc == null) return millimeters;
            double scale = RhinoMath.UnitScale(UnitSystem.Millimeters, doc.ModelUnitSystem);
            if (!RhinoMath.IsValidDouble(scale) || scale <= 0.0) return millimeters;
            return millimeters * scale;
        }
    }

    internal static class LegacyMillimeterScale
    {
        // Converts a length given in millimeters into the document's model units.
        public static double ToModelUnits(RhinoDoc doc, double millimeters)
        {
            if (doc == null) return millimeters;
            double scale = RhinoMath.UnitScale(UnitSystem.Millimeters, doc.ModelUnitSystem);
            if (!RhinoMath.IsValidDouble(scale) || scale <= 0.0) return millimeters;
            return millimeters * scale;
        }
    }
}
