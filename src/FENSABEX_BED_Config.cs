/*
 * Holds the millimeter distance and text height, the layer color and the message helpers used by
 * the labelling command. EnsureLayer returns the index of the working layer, creating a visible,
 * unlocked layer in that color if it is absent. It returns -1 on failure, which makes the command
 * return Failure before it opens an undo record.
 */
using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.DocObjects;
using Rhino.Display;

namespace VELBEREX
{
    public static class FENSABEX_BED_Config
    {
        public const double FENSABEX_BED_VAR_TextDistance = 300.0;
        public const double FENSABEX_BED_VAR_TextHeightFinal = 50.0;
        public const string FENSABEX_BED_VAR_LayerName = "0-FENSABEX-BED-TEXT";
        public static readonly System.Drawing.Color FENSABEX_BED_VAR_LayerColor = System.Drawing.Color.FromArgb(0, 255, 255);
        public static void Log(string msg) { }
        public static void Hint(string msg) { RhinoApp.WriteLine(ql.sc.a() + msg); }
        public static void Error(string msg) { RhinoApp.WriteLine(ql.sc.aq() + msg); }

        public static int FENSABEX_BED_EnsureLayer(RhinoDoc doc)
        {
            // The second argument is the value returned when no layer matches, so -1 here means
            // the layer is absent.
            int existing = doc.Layers.FindByFullPath(ql.sc.aR(), -1);// if layer already exists, just return its index.
            if (existing >= 0) { Log(ql.sc.ar()); return existing; }

            Layer l = new Layer
            {
                Name = ql.sc.aR(),
                Color = FENSABEX_BED_VAR_LayerColor,
                IsVisible = true,
                IsLocked = false
            };
            int ix = doc.Layers.Add(l);
            // Returning -1 signals to the caller that no layer is available for the text.
            if (ix < 0) { Error(ql.sc.aS()); return -1; }
            Log(ql.sc.@as() + ix);
            return ix;
        }
    }
}
