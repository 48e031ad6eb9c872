using System;
using System.Text;
using System.IO;
using Rhino;
using Rhino.DocObjects;
using Rhino.DocObjects.Tables;

namespace VELBEREX
{
    // Read a FENSABEX_XLINE_Options record from disk, falling back to built-in
    // defaults if the file does not exist or any line is malformed. Each
    // recognised line in the CFG file looks like Key=Value (key and value
    // are trimmed). Unknown keys are ignored. Color values can be the
    // literal word "ByLayer" or a 6-digit hex string RRGGBB. Length is parsed
    // using InvariantCulture so the decimal point is always a fullstop,
    // regardless of the user locale.
    public static class FENSABEX_XLINE_CfgFile
    {
        /// <summary>
        /// Returns Length in model units on every path, while the file and the built-in default
        /// hold millimetres. Later valid lines override earlier ones for the same key.
        /// </summary>
        public static FENSABEX_XLINE_Options Read(RhinoDoc rdoc)
        {
            var opt = new FENSABEX_XLINE_Options();
            var path = FENSABEX_XLINE_Defaults.ConfigFilePath;

            if (!File.Exists(path))
            {
                // The built-in default is in millimetres like a file value, so it is converted
                // here too and callers always receive model units.
                opt.Length = FENSABEX_XLINE_Compat.MmToModelUnits(rdoc, opt.Length);
                return opt;
            }

            // A read failure keeps whatever was parsed before it, leaves the rest at defaults, and
            // still falls through to the unit conversion below.
            try
            {
                foreach (var raw in File.ReadAllLines(path, Encoding.UTF8))
                {
                    var line = raw == null ? ql.sc.J() : raw.Trim();
                    if (line.Length == 0) continue;

                    var eq = line.IndexOf('=');
                    // eq <= 0 drops lines with no '=' and lines that start with '=', which would
                    // give an empty key. Only the first '=' splits, so a value may itself contain
                    // '='.
                    if (eq <= 0) continue;

                    var key = line.Substring(0, eq).Trim();
                    var val = line.Substring(eq + 1).Trim();

                    if (string.Equals(key, ql.sc.gC(), StringComparison.OrdinalIgnoreCase))
                    {
                        if (string.Equals(val, ql.sc.Da(), StringComparison.OrdinalIgnoreCase))
                        {
                            opt.Color = ql.sc.Da();
                        }
                        else if (val.Length == 6 && IsHex(val))
                        {
                            // Stored upper-case, e.g. "ff8000" becomes "FF8000". Any other length
                            // or non-hex text leaves the earlier colour in place.
                            opt.Color = val.ToUpper();
                        }
                    }
                    else if (string.Equals(key, ql.sc.FV(), StringComparison.OrdinalIgnoreCase))
                    {
                        double len;
                        if (double.TryParse(val, System.Globalization.NumberStyles.Float,
                            System.Globalization.CultureInfo.InvariantCulture, out len))
                        {
                            // Zero and negative lengths are ignored. NumberStyles.Float allows no
                            // thousands separator, so "1,000" fails to parse and is skipped.
                            if (len > 0.0) opt.Length = len;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine(ql.sc.GM() + ex.Message);
                RhinoApp.WriteLine(ql.sc.Gm() + path);
            }

            opt.Length = FENSABEX_XLINE_Compat.MmToModelUnits(rdoc, opt.Length);
            return opt;
        }

        // Persist a FENSABEX_XLINE_Options record to disk in UTF-8 with BOM and
        // platform line endings. Always stores Length in millimetres so the
        // saved value is unit-independent and the same file works whether the
        // user runs Rhino metric or imperial.
        public static void Write(RhinoDoc rdoc, FENSABEX_XLINE_Options opt)
        {
            try
            {
                Directory.CreateDirectory(FENSABEX_XLINE_Defaults.ConfigFolder);
                double lengthMm = FENSABEX_XLINE_Compat.ModelUnitsToMm(rdoc, opt.Length);
                var nl = Environment.NewLine;
                var sb = new StringBuilder();
                sb.Append(ql.sc.MD()).Append(opt.Color).Append(nl);
                sb.Append(ql.sc.FY()).Append(lengthMm.ToString(ql.sc.Fy(), System.Globalization.CultureInfo.InvariantCulture)).Append(nl);
                File.WriteAllText(FENSABEX_XLINE_Defaults.ConfigFilePath, sb.ToString(), new UTF8Encoding(true));
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine(ql.sc.Gn() + ex.Message);
                RhinoApp.WriteLine(ql.sc.GO() + FENSABEX_XLINE_Defaults.ConfigFolder);
            }
        }

        /// <summary>
        /// ASCII hex digits only. An empty string returns true, so callers must check the length
        /// first, as Read does.
        /// </summary>
        private static bool IsHex(string s)
        {
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                bool ok = (c >= '0' && c <= '9')
                       || (c >= 'A' && c <= 'F')
                       || (c >= 'a' && c <= 'f');
                if (!ok) return false;
            }
            return true;
        }
    }
}
