/*
 * Reads and writes the revision-cloud settings as a plain key=value text file. Load starts from
 * built-in defaults and overrides each recognised key whose value parses. Save writes the same
 * five keys back, so Load reads Save's values within the checks Load applies. Accepted is never
 * stored. Both methods catch every exception and report it on the Rhino command line instead of
 * throwing.
 */
using Rhino;
using System;

namespace VELBEREX
{
    public static class FENSABEX_REVCLOUD_CfgIO
    {
        public static FENSABEX_REVCLOUD_Result Load()
        {
            // These defaults survive whenever the file is missing, unreadable or lacks a key;
            // Accepted stays false here because only the dialog sets it.
            var r = new FENSABEX_REVCLOUD_Result
            {
                Accepted = false,
                Mode = FENSABEX_REVCLOUD_Mode.Add,
                Range = FENSABEX_REVCLOUD_Range.DrawRect,
                Style = FENSABEX_REVCLOUD_Style.Normal,
                BulgePct = FENSABEX_REVCLOUD_Defaults.DEFAULT_BULGE_PCT,
                BaseName = FENSABEX_REVCLOUD_Defaults.DEFAULT_BASE_NAME,
            };
            try
            {
                string path = FENSABEX_REVCLOUD_Defaults.CfgPath;
                // A missing file is not an error: the defaults are returned unchanged.
                if (!System.IO.File.Exists(path)) return r;
                string[] lines = System.IO.File.ReadAllLines(path, System.Text.Encoding.UTF8);
                foreach (string raw in lines)
                {
                    if (raw == null) continue;
                    string line = raw.Trim();
                    if (line.Length == 0) continue;
                    // Comment lines are skipped, which also drops the two header lines Save
                    // writes.
                    if (line.StartsWith("#") || line.StartsWith(";")) continue;
                    int eq = line.IndexOf('=');
                    // eq <= 0 rejects lines with no '=' or an empty key; eq >= Length-1 rejects an
                    // empty value, so a trimmed "BaseName=" is skipped and the default kept.
                    if (eq <= 0 || eq >= line.Length - 1) continue;
                    string key = line.Substring(0, eq).Trim();
                    string val = line.Substring(eq + 1).Trim();
                    // Keys match case-sensitively, unknown keys are ignored, and a repeated key
                    // overwrites the earlier one.
                    switch (key)
                    {
                        case "Mode":
                            // Case-insensitive enum parse; text that fails to parse leaves the
                            // default in place.
                            if (Enum.TryParse<FENSABEX_REVCLOUD_Mode>(val, true, out var m)) r.Mode = m;
                            break;
                        case "Range":
                            if (Enum.TryParse<FENSABEX_REVCLOUD_Range>(val, true, out var ra)) r.Range = ra;
                            break;
                        case "Style":
                            if (Enum.TryParse<FENSABEX_REVCLOUD_Style>(val, true, out var s)) r.Style = s;
                            break;
                        case "BulgePct":
                            // Invariant culture keeps parsing independent of the machine locale; a
                            // value such as "5.5" fails and the default stays.
                            if (int.TryParse(val, System.Globalization.NumberStyles.Integer,
                                             System.Globalization.CultureInfo.InvariantCulture, out int b))
                            {
                                // Clamped to 1..20, the same range as the dialog's stepper: 0
                                // becomes 1, 35 becomes 20.
                                if (b < 1) b = 1;
                                if (b > 20) b = 20;
                                r.BulgePct = b;
                            }
                            break;
                        case "BaseName":
                            if (!string.IsNullOrWhiteSpace(val)) r.BaseName = val;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The file is read in one call, so a read failure usually leaves r at its
                // defaults.
                RhinoApp.WriteLine("[FENSABEX_REVCLOUD_Cfg] read fail: " + ex.Message);
            }
            return r;
        }
        public static void Save(FENSABEX_REVCLOUD_Result r)
        {
            // Rewrites the whole file: two comment lines, then one CRLF-terminated line per key.
            try
            {
                string folder = FENSABEX_REVCLOUD_Defaults.CfgFolder;
                // WriteAllText does not create missing directories, so the folder is made first.
                if (!System.IO.Directory.Exists(folder)) System.IO.Directory.CreateDirectory(folder);
                var sb = new System.Text.StringBuilder();
                sb.Append("# FENSABEX_REVCLOUD 선행 설정 (own-format) - 저장 시 Ctrl+S 로 덮어씀\r\n");
                sb.Append("# TAG_MR<수정>_볘번_볘날짜(8)_전개도<전개> 꼴 TAG 생성 명령\r\n");
                sb.Append("Mode=").Append(r.Mode).Append("\r\n");
                sb.Append("Range=").Append(r.Range).Append("\r\n");
                sb.Append("Style=").Append(r.Style).Append("\r\n");
                // Invariant culture matches the culture Load parses with.
                sb.Append("BulgePct=").Append(r.BulgePct.ToString(System.Globalization.CultureInfo.InvariantCulture)).Append("\r\n");
                // A null name is written as an empty value, which Load skips, so the default
                // returns on the next load.
                sb.Append("BaseName=").Append(r.BaseName ?? "").Append("\r\n");
                System.IO.File.WriteAllText(FENSABEX_REVCLOUD_Defaults.CfgPath, sb.ToString(),
                                            new System.Text.UTF8Encoding(true));  // UTF-8 BOM
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine("[FENSABEX_REVCLOUD_Cfg] save fail: " + ex.Message);
                // The folder path is logged to help locate the failed write.
                RhinoApp.WriteLine("[FENSABEX_REVCLOUD_Cfg] 폴더=" + FENSABEX_REVCLOUD_Defaults.CfgFolder);
            }
        }
    }
}
