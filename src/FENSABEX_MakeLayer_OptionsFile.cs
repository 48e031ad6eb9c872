/*
 * Keeps two rule settings, Color and Linetype, in a UTF-8 text file of key=value lines. Read
 * parses that file into an options model and falls back to a fresh default model when the file is
 * missing, when any line fails to parse, or when reading throws. Write creates the config folder,
 * writes both lines and reports any failure both to the error log and in a message box. No
 * exception leaves either method.
 */
using System;
using System.IO;
using System.Text;
using Eto.Forms;
using Rhino;

namespace VELBEREX
{
    public static class FENSABEX_MakeLayer_RuleValueExt
    {
        public static string ToToken(this FENSABEX_MakeLayer_RuleValue v)
        {
            // Any value other than Keep is written as the NewLayer token, so the file only ever
            // holds these two tokens.
            return v != FENSABEX_MakeLayer_RuleValue.Keep ? ql.sc.nd() : ql.sc.nE();
        }

        public static bool TryParse(string token, out FENSABEX_MakeLayer_RuleValue v)
        {
            if (token == ql.sc.nd()) { v = FENSABEX_MakeLayer_RuleValue.NewLayer; return true; }
            if (token == ql.sc.nE()) { v = FENSABEX_MakeLayer_RuleValue.Keep; return true; }
            // On an unknown token, v is still set to NewLayer, but the false return tells Read to
            // treat the line as an error instead of using it.
            v = FENSABEX_MakeLayer_RuleValue.NewLayer;
            return false;
        }
    }

    public class FENSABEX_MakeLayer_OptionsModel
    {
        /// <summary>Color rule: NewLayer = create per-color layer, Keep = current layer.</summary>
        public FENSABEX_MakeLayer_RuleValue Color { get; set; }

        /// <summary>Linetype rule.</summary>
        public FENSABEX_MakeLayer_RuleValue Linetype { get; set; }
    }

    public static class FENSABEX_MakeLayer_OptionsFile
    {
        /// <summary>
        /// Read options file. On missing / corrupt → return defaults.
        /// 파일 없음·손상 시 기본값 반환 — 실패해도 예외 내지 않음.
        /// </summary>
        public static FENSABEX_MakeLayer_OptionsModel Read()
        {
            // A new model's properties hold the enum's default value until a parsed line sets
            // them.
            var model = new FENSABEX_MakeLayer_OptionsModel();
            string path = FENSABEX_MakeLayer_Config.OptionsFilePath;
            if (!File.Exists(path))
            {
                return model; // first-run: all defaults
            }

            try
            {
                string[] lines = File.ReadAllLines(path, Encoding.UTF8);
                bool hadParseError = false;
                foreach (var raw in lines)
                {
                    // Lines are trimmed, so blank and whitespace-only lines are ignored rather
                    // than counted as errors.
                    string line = raw == null ? ql.sc.J() : raw.Trim();
                    if (line.Length == 0) continue;
                    int eq = line.IndexOf('=');
                    // eq is -1 when there is no '=' and 0 when the key is empty, as in "=x"; both
                    // mark the file as bad.
                    if (eq <= 0) { hadParseError = true; continue; }
                    string key = line.Substring(0, eq).Trim();
                    // For a line "k = v" the key is "k" and the value "v"; only the first '='
                    // splits, so any further '=' stays in the value.
                    string val = line.Substring(eq + 1).Trim();

                    // When the same key appears twice, the last valid line wins.
                    if (key == ql.sc.gC())
                    {
                        FENSABEX_MakeLayer_RuleValue cv;
                        if (FENSABEX_MakeLayer_RuleValueExt.TryParse(val, out cv)) model.Color = cv;
                        else hadParseError = true;
                    }
                    else if (key == ql.sc.ne())
                    {
                        FENSABEX_MakeLayer_RuleValue lt;
                        if (FENSABEX_MakeLayer_RuleValueExt.TryParse(val, out lt)) model.Linetype = lt;
                        else hadParseError = true;
                    }
                    else
                    {
                        hadParseError = true;
                    }
                }

                // One bad or unknown line discards the whole file, including settings already
                // parsed from valid lines.
                if (hadParseError)
                {
                    FENSABEX_MakeLayer_Config.ErrorLog(ql.sc.nF());
                    return new FENSABEX_MakeLayer_OptionsModel();
                }
            }
            catch (Exception ex)
            {
                FENSABEX_MakeLayer_Config.ErrorLog(ql.sc.nf() + ex.Message);
                return new FENSABEX_MakeLayer_OptionsModel();
            }

            return model;
        }

        /// <summary>
        /// Write options file (UTF-8 with BOM, platform line endings).
        /// </summary>
        public static void Write(FENSABEX_MakeLayer_OptionsModel opt)
        {
            try
            {
                Directory.CreateDirectory(FENSABEX_MakeLayer_Config.CfgFolder);

                string newLine = Environment.NewLine;
                var sb = new StringBuilder();
                sb.Append(ql.sc.MD()).Append(FENSABEX_MakeLayer_RuleValueExt.ToToken(opt.Color)).Append(newLine);
                sb.Append(ql.sc.nG()).Append(FENSABEX_MakeLayer_RuleValueExt.ToToken(opt.Linetype)).Append(newLine);

                // UTF8Encoding(true) writes a byte-order mark; File.ReadAllLines with UTF-8 strips
                // it, so the first key still compares cleanly.
                File.WriteAllText(FENSABEX_MakeLayer_Config.OptionsFilePath, sb.ToString(), new UTF8Encoding(true));
            }
            catch (Exception ex)
            {
                FENSABEX_MakeLayer_Config.ErrorLog(ql.sc.ng() + ex.Message);
                MessageBox.Show(ql.sc.nH() + ex.Message, ql.sc.nh(), MessageBoxType.Error);
            }
        }
    }
}
