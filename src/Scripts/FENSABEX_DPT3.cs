/*
 * Shared constants for Rhino code (a fallback font name, a small axis tolerance and a cyan preview
 * color) and a record pairing a document object with its linear dimension and an X-axis flag.
 */
using System.Drawing;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Display;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;

namespace VELBEREX
{
    public static class FENSABEX_DPT3_Tokens
    {
        public const string FENSABEX_DPT3_VAR_FallbackFont = "Arial";
        public const double FENSABEX_DPT3_VAR_AxisTolerance = 0.0001;
        /// <summary>
        /// The three-argument FromArgb sets red, green and blue with full opacity.
        /// </summary>
        public static readonly System.Drawing.Color FENSABEX_DPT3_VAR_PreviewColor = System.Drawing.Color.FromArgb(0, 255, 255);
    }

    public class FENSABEX_DPT3_DimInfo
    {
        public RhinoObject FENSABEX_DPT3_VAR_RhObj;
        public LinearDimension FENSABEX_DPT3_VAR_Ld;
        public bool FENSABEX_DPT3_VAR_ExtIsAlongX;
    }
}
