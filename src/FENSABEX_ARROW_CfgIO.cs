/*
 * Reads and writes the arrow settings file as simple KEY=value lines. Load starts from the
 * defaults, overrides them with each valid key it finds, then converts the lengths from
 * millimeters to the document's units. Save converts back to millimeters and writes the same keys,
 * so a saved file loads back to the same values. Both methods report failures on the Rhino command
 * line instead of throwing.
 */
using Rhino;

using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace VELBEREX
{
    public static class FENSABEX_ARROW_CfgIO
    {
        public static FENSABEX_ARROW_Result Load(RhinoDoc doc)
        {
            var r = new FENSABEX_ARROW_Result
            {
                Accepted = false,
                Length = FENSABEX_ARROW_Defaults.DEFAULT_LENGTH,
                Width = FENSABEX_ARROW_Defaults.DEFAULT_WIDTH,
                Mode = FENSABEX_ARROW_Mode.End
            };

            try
            {
                string path = FENSABEX_ARROW_Defaults.CfgPath;
                // A missing file is not an error: the defaults are returned, converted the same
                // way as file values.
                if (!File.Exists(path))
                {
                    r.Length = UnitConversion.FromMillimeters(doc, r.Length);
                    r.Width = UnitConversion.FromMillimeters(doc, r.Width);
                    return r;
                }

                string[] lines = File.ReadAllLines(path, Encoding.UTF8);
                foreach (string raw in lines)
                {
                    if (raw == null) continue;
                    string line = raw.Trim();
                    if (line.Length == 0) continue;
                    // Blank lines and lines starting with # or ; are comments, like the header
                    // that Save writes.
                    if (line.StartsWith("#") || line.StartsWith(";")) continue;

                    int i = line.IndexOf('=');
                    // A line needs a key before '=' and a value after it. "ARROW_LEN=25" splits
                    // into "ARROW_LEN" and "25", while "=25" and "ARROW_LEN=" are skipped.
                    if (i <= 0 || i >= line.Length - 1) continue;

                    string k = line.Substring(0, i).Trim();
                    string v = line.Substring(i + 1).Trim();

                    if (k == "ARROW_LEN")
                    {
                        double x;
                        // Only positive numbers in invariant format (dot decimal) replace the
                        // default. Anything else silently keeps it.
                        if (double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out x) && x > 0)
                            r.Length = x;
                    }
                    else if (k == "ARROW_WID")
                    {
                        double x;
                        if (double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out x) && x > 0)
                            r.Width = x;
                    }
                    else if (k == "SIDE")
                    {
                        FENSABEX_ARROW_Mode m;
                        // Matching ignores case, so "end" is accepted as End.
                        if (Enum.TryParse(v, true, out m))
                            r.Mode = m;
                    }
                }
            }
            catch (Exception ex)
            {
                // After a read error, the values parsed so far are kept and still converted below.
                RhinoApp.WriteLine("[FENSABEX_ARROW] Cfg load error: " + ex.Message);
            }

            r.Length = UnitConversion.FromMillimeters(doc, r.Length);
            r.Width = UnitConversion.FromMillimeters(doc, r.Width);
            return r;
        }

        public static void Save(RhinoDoc doc, FENSABEX_ARROW_Result r)
        {
            try
            {
                string folder = FENSABEX_ARROW_Defaults.CfgFolder;
                if (!Directory.Exists(folder))
                    Directory.CreateDirectory(folder);

                // Values are held in document units and stored in millimeters, the unit Load
                // expects.
                double l = UnitConversion.ToMillimeters(doc, r.Length);
                double w = UnitConversion.ToMillimeters(doc, r.Width);

                var sb = new StringBuilder();
                sb.AppendLine("# FENSABEX_ARROW v2 Config");
                sb.AppendLine("#   Saved in the currently displayed document unit.");
                sb.Append("ARROW_LEN=").Append(l.ToString("0.####", CultureInfo.InvariantCulture)).AppendLine();
                sb.Append("ARROW_WID=").Append(w.ToString("0.####", CultureInfo.InvariantCulture)).AppendLine();
                // The mode is written as its enum name, which Load parses back.
                sb.Append("SIDE=").Append(r.Mode).AppendLine();

                // This UTF-8 encoding writes a byte order mark, which the UTF-8 read in Load
                // accepts.
                File.WriteAllText(FENSABEX_ARROW_Defaults.CfgPath, sb.ToString(), new UTF8Encoding(true));
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine("[FENSABEX_ARROW] Cfg save error: " + ex.Message);
                RhinoApp.WriteLine("Check write permission of: " + FENSABEX_ARROW_Defaults.CfgFolder);
            }
        }
    }
}
