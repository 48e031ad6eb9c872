/*
 * Loads and saves the cutting depth as key=value lines in a UTF-8 text file. Read starts from the
 * default depth, lets the last positive value of the matching key win, and converts millimetres to
 * model units. Write converts back to millimetres first, so the file holds millimetres whatever
 * the document units. Both methods report exceptions on the Rhino command line instead of
 * throwing.
 */
using System;
using System.Globalization;
using Rhino;
using Rhino.Runtime;

namespace VELBEREX
{
    public static class FENSABEX_CUT_CfgFile
    {
        public static FENSABEX_CUT_Options Read(RhinoDoc? rdoc)
        {
            var opt = new FENSABEX_CUT_Options();
            var path = FENSABEX_CUT_Paths.ConfigFilePath;
            if (!System.IO.File.Exists(path))
            {
                // With no file, the 50 mm default still goes through conversion, so a metre model
                // gets 0.05.
                opt.Depth = FENSABEX_CUT_Scale.MillimetersToModel(rdoc, opt.Depth);
                return opt;
            }
            try
            {
                string[] lines = System.IO.File.ReadAllLines(path, System.Text.Encoding.UTF8);
                foreach (var raw in lines)
                {
                    string line = raw == null ? ql.sc.J() : raw.Trim(); if (line.Length == 0) continue;
                    int eq = line.IndexOf('=');
                    // A negative index means the line has no '='; zero means the key would be
                    // empty, so both are skipped.
                    if (eq <= 0) continue;
                    string key = line.Substring(0, eq).Trim();
                    string val = line.Substring(eq + 1).Trim();
                    if (string.Equals(key, ql.sc.Gl(), StringComparison.OrdinalIgnoreCase))
                    {
                        // The key match ignores case. Invariant culture keeps a value such as 12.5
                        // readable in any locale. Zero, negative or unparsable values leave the
                        // earlier depth.
                        if (double.TryParse(val, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) && d > 0.0) opt.Depth = d;
                    }
                }
            }
            catch (Exception ex) { RhinoApp.WriteLine(ql.sc.GM() + ex.Message); RhinoApp.WriteLine(ql.sc.Gm() + path); }

            // This runs even after a read error, so the caller always receives model units.
            opt.Depth = FENSABEX_CUT_Scale.MillimetersToModel(rdoc, opt.Depth);

            return opt;
        }

        public static void Write(RhinoDoc? rdoc, FENSABEX_CUT_Options opt)
        {
            try
            {
                System.IO.Directory.CreateDirectory(FENSABEX_CUT_Paths.ConfigFolder);
                double depthMIll = FENSABEX_CUT_Scale.ModelToMillimeters(rdoc, opt.Depth);
                string nl = Environment.NewLine;
                var sb = new System.Text.StringBuilder();
                sb.Append(ql.sc.GN()).Append(depthMIll.ToString(ql.sc.Fy(), CultureInfo.InvariantCulture)).Append(nl);
                // The whole file is rewritten with only the depth line, and a UTF-8 byte-order
                // mark is included.
                System.IO.File.WriteAllText(FENSABEX_CUT_Paths.ConfigFilePath, sb.ToString(), new System.Text.UTF8Encoding(true));
            }
            catch (Exception ex) { RhinoApp.WriteLine(ql.sc.Gn() + ex.Message); RhinoApp.WriteLine(ql.sc.GO() + FENSABEX_CUT_Paths.ConfigFolder); }
        }
    }
}
