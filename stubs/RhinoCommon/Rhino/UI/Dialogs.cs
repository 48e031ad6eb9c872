// Stand-in for Rhino.UI's Dialogs and EtoExtensions (not the real library): the pickers take one answer from the
// stand-in command line (see Eto/Forms/CommonDialogs.cs); Esc or the end of input cancels.
using System;
using System.Collections.Generic;
using System.Globalization;
using Eto.Forms;

namespace Rhino.UI
{
    public static class Dialogs
    {
        /// <summary>Takes r,g,b or #RRGGBB.</summary>
        public static bool ShowColorDialog(ref System.Drawing.Color color)
        {
            var c = CommonDialog.AskColor("Select Color", Eto.Drawing.Color.FromArgb(color.R, color.G, color.B));
            if (c == null) return false;
            color = System.Drawing.Color.FromArgb(c.Value.Rb, c.Value.Gb, c.Value.Bb);
            return true;
        }

        /// <summary>Takes the name of a linetype of the active document (Continuous gives index -1).</summary>
        public static bool ShowSelectLinetypeDialog(ref int index, bool displayByLayer)
        {
            var table = RhinoDoc.ActiveDoc.Linetypes;
            var names = new List<string> { "Continuous" };
            for (int i = 0; i < table.Count; i++) names.Add(table[i].Name);
            RhinoApp.WriteLine("[Select Linetype] " + string.Join(", ", names));
            var picked = CommonDialog.Ask("Linetype", table.FindName);
            if (picked == null) return false;
            index = picked.Index;
            return true;
        }

        /// <summary>Takes Default (0), Hairline (0.0001), NoPrint (-1) or a width in millimetres; cancel gives RhinoMath.UnsetValue.</summary>
        public static double ShowPrintWidths(string title, string message, double defaultWidth)
        {
            RhinoApp.WriteLine("[" + title + "] " + message);
            object width = CommonDialog.Ask<object>("Print width (Default, Hairline, NoPrint or mm)", t =>
            {
                switch (t.Replace(" ", "").ToLowerInvariant())
                {
                    case "default": return 0.0;
                    case "hairline": return 0.0001;
                    case "noprint": return -1.0;
                }
                return double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out double w) && w > 0 ? w : null;
            });
            return width == null ? RhinoMath.UnsetValue : (double)width;
        }
    }

    public static class EtoExtensions
    {
        public static T ShowSemiModal<T>(this Dialog<T> dialog, RhinoDoc document, Window parent) => dialog.ShowModal(parent);

        /// <summary>No pixels are copied: the stand-in's preview bitmaps have none.</summary>
        public static Eto.Drawing.Bitmap ToEto(this System.Drawing.Bitmap bitmap) => bitmap == null ? null : new Eto.Drawing.Bitmap();
    }
}
