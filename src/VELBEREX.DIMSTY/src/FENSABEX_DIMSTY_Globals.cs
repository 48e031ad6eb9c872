using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.UI;
using Eto.Forms;
using Eto.Drawing;

namespace VELBEREX
{
    // Базовий розмір тексту і стрілок у одиницях документа:
    // 1 мм для метричних одиниць і 1/8 дюйма для дюймових.
    internal static class FENSABEX_DIMSTY_Units
    {
        // Повертає базовий розмір залежно від одиниць моделі документа.
        public static double BaseSize(RhinoDoc doc)
        {
            if (doc == null)
            {
                return 1.0;
            }
            switch (doc.ModelUnitSystem)
            {
                // Millimeters.
                case UnitSystem.Millimeters:
                    return 1.0;
                // Centimeters.
                case UnitSystem.Centimeters:
                    return 0.1;
                // Meters.
                case UnitSystem.Meters:
                    return 0.001;
                // Inches.
                case UnitSystem.Inches:
                    return 2.54 / 20.32;
                // Feet.
                case UnitSystem.Feet:
                    return 0.0104167;
                default:
                    return 1.0;
            }
        }
    }
}
