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

                double converted = RhinoMath.UnitScale(UnitSystem.Millimeters, doc.ModelUnitSystem);
                if (converted <= 0.0 || double.IsNaN(converted) || double.IsInfinity(converted))
                {
                    return value;
                }

                return value * converted;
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

                double converted = RhinoMath.UnitScale(doc.ModelUnitSystem, UnitSystem.Millimeters);
                if (converted <= 0.0 || double.IsNaN(converted) || double.IsInfinity(converted))
                {
                    return value;
                }

                return value * converted;
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine(ql.sc.JR() + ex.Message);
                return value;
            }
        }
    }
}
