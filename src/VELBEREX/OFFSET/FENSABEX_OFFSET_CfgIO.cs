/*
 * Loads and saves one positive width value in a key=value text file at
 * FENSABEX_OFFSET_Defaults.CfgPath. Load starts from the 50 default, reads the file if it exists,
 * and passes the width through UnitConversion.MillimetersToModel before returning it. Save applies
 * UnitConversion.ModelToMillimeters first, so the file holds the same kind of figure that Load
 * reads back. Both methods report failures with RhinoApp.WriteLine instead of throwing.
 */
using Rhino;
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace VELBEREX
{
    /// <summary>
    /// Pairs a width with a flag for whether a dialog was confirmed; Load never sets Accepted, and
    /// the dialog's cancel paths leave Width at 0.
    /// </summary>
    public class FENSABEX_OFFSET_Result
    {
        public bool Accepted;
        public double Width;
    }

    public static class FENSABEX_OFFSET_CfgIO
    {
        public static FENSABEX_OFFSET_Result Load(RhinoDoc doc)
        {
            FENSABEX_OFFSET_Result result = new FENSABEX_OFFSET_Result
            {
                Accepted = false,
                Width = FENSABEX_OFFSET_Defaults.DEFAULT_WIDTH_MM
            };

            try
            {
                string path = FENSABEX_OFFSET_Defaults.CfgPath;
                // With no file, the default is converted and returned early, skipping the parse
                // loop.
                if (!File.Exists(path))
                {
                    result.Width = UnitConversion.MillimetersToModel(doc, result.Width);
                    return result;
                }

                string[] lines = File.ReadAllLines(path, Encoding.UTF8);
                foreach (string raw in lines)
                {
                    if (raw == null)
                    {
                        continue;
                    }
                    string line = raw.Trim();
                    // Blank lines and lines starting with either ql.sc prefix are ignored.
                    if (line.Length == 0 || line.StartsWith(ql.sc.FU()) || line.StartsWith(ql.sc.Fu()))
                    {
                        continue;
                    }

                    int eq = line.IndexOf('=');
                    // An index of -1 (no '=') or 0 (empty key) is rejected, and so is '=' as the
                    // last character (empty value); "=5" and "w=" are both skipped.
                    if (eq <= 0 || eq >= line.Length - 1)
                    {
                        continue;
                    }

                    string key = line.Substring(0, eq).Trim();
                    string val = line.Substring(eq + 1).Trim();

                    double d;
                    // Only the matching key with a positive invariant-culture number counts, and a
                    // later valid line overwrites an earlier one; "0", "-3" or "1,5" leave the
                    // previous width unchanged.
                    if (key == ql.sc.Fv() && double.TryParse(val, NumberStyles.Float, CultureInfo.InvariantCulture, out d) && d > 0.0)
                    {
                        result.Width = d;
                    }
                }
            }
            catch (Exception ex)
            {
                // After an exception, the width keeps whatever was parsed before the failure and
                // is still converted below.
                RhinoApp.WriteLine(ql.sc.Jr() + ex.Message);
            }

            result.Width = UnitConversion.MillimetersToModel(doc, result.Width);
            return result;
        }

        public static void Save(RhinoDoc doc, FENSABEX_OFFSET_Result r)
        {
            try
            {
                string folder = FENSABEX_OFFSET_Defaults.CfgFolder;
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }

                // The value is converted back before writing so that Load's conversion restores
                // it.
                double wToSave = UnitConversion.ModelToMillimeters(doc, r.Width);

                StringBuilder sb = new StringBuilder();
                sb.Append(ql.sc.JS());
                sb.Append(ql.sc.Fx());
                // Invariant culture keeps the decimal point that Load's invariant parse expects.
                sb.Append(ql.sc.Fz()).Append(wToSave.ToString(ql.sc.Fy(), CultureInfo.InvariantCulture)).Append(ql.sc.FZ());

                // The whole file is overwritten, written as UTF-8 with a byte order mark.
                File.WriteAllText(FENSABEX_OFFSET_Defaults.CfgPath, sb.ToString(), new UTF8Encoding(true));
            }
            catch (Exception ex)
            {
                // Errors are logged together with the target folder and are not rethrown.
                RhinoApp.WriteLine(ql.sc.fa() + ex.Message);
                RhinoApp.WriteLine(ql.sc.fB() + FENSABEX_OFFSET_Defaults.CfgFolder);
            }
        }
    }
}
