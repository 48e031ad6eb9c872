/*
 * Converts layer items to and from one CSV line of five columns: name, color, linetype, print
 * color, print width. DecodeRow splits the line with SplitLine, trims each column and fills
 * missing ones with "". It rejects rows whose name is blank. It passes both color columns through
 * NormalizeColor, which rewrites any color the color codec can parse into its hex form and turns
 * anything else into "". EncodeRow quotes fields only when needed, and SplitLine reads those
 * quoted fields back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace VELBEREX
{
    // FENSABEX-MakeLayer: CSV 行のエンコード/デコード。
    // フォーマットは「name,color,linetype,printColor,printWidth」の5列固定。
    // PrintWidth が空文字でも必ず末尾まで5列を出力する。
    public static class FENSABEX_MakeLayer_CsvCodec
    {
        // 行を分解（最小限のクォート対応）
        public static System.Collections.Generic.List<string> SplitLine(string line)
        {
            var cols = new System.Collections.Generic.List<string>();
            // A null line yields one empty column, so DecodeRow sees an empty name and returns
            // null.
            if (line == null) { cols.Add(""); return cols; }

            var sb = new System.Text.StringBuilder();
            bool inQuotes = false;
            for (int i = 0; i < line.Length; i++)
            {
                char ch = line[i];
                if (inQuotes)
                {
                    if (ch == '"')
                    {
                        // Inside quotes a doubled quote becomes one literal quote: "a""b" gives
                        // a"b.
                        if (i + 1 < line.Length && line[i + 1] == '"')
                        {
                            sb.Append('"');
                            i++;
                        }
                        else
                        {
                            // After the closing quote, any characters up to the next comma are
                            // appended as-is: "ab"c gives abc.
                            inQuotes = false;
                        }
                    }
                    else sb.Append(ch);
                }
                else
                {
                    if (ch == ',')
                    {
                        cols.Add(sb.ToString());
                        sb.Length = 0;
                    }
                    else if (ch == '"' && sb.Length == 0)
                    {
                        inQuotes = true;
                    }
                    else sb.Append(ch);
                }
            }
            // The last field is always added: "a,b," gives three columns, the last one empty, and
            // "" gives one empty column.
            cols.Add(sb.ToString());
            return cols;
        }

        public static string EncodeField(string s)
        {
            // Null and empty both encode as an empty field.
            if (string.IsNullOrEmpty(s)) return "";
            if (s.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0) return s;
            // Wraps the field in quotes and doubles inner quotes: a,"b becomes "a,""b".
            return "\"" + s.Replace("\"", "\"\"") + "\"";
        }

        // 行 → string（5列固定）
        public static string EncodeRow(FENSABEX_MakeLayer_LayerItem it)
        {
            return string.Join(",",
                EncodeField(it.Name),
                EncodeField(it.ColorHex),
                EncodeField(it.Linetype),
                EncodeField(it.PrintHex),
                EncodeField(it.PrintWidth));
        }

        // string → 行（不正なら null）
        public static FENSABEX_MakeLayer_LayerItem DecodeRow(string line)
        {
            var cols = SplitLine(line);
            // Columns past the end read as "", so a short row such as Wall decodes with every
            // other field empty.
            string Get(int i) => i < cols.Count && cols[i] != null ? cols[i].Trim() : "";

            string name = cols.Count > 0 ? cols[0].Trim() : "";
            if (string.IsNullOrEmpty(name)) return null;

            // An unparseable color is stored as "" rather than failing the whole row.
            string colorHex = NormalizeColor(Get(1));
            string linetype = Get(2);
            string printHex = NormalizeColor(Get(3));
            string printW   = Get(4);

            return new FENSABEX_MakeLayer_LayerItem
            {
                Name        = name,
                ColorHex    = colorHex,
                Linetype    = linetype,
                PrintHex    = printHex,
                PrintWidth  = printW
            };
        }

        // 色文字列を正規化。解釈できなければ "" を返す。
        public static string NormalizeColor(string s)
        {
            if (string.IsNullOrEmpty(s)) return "";
            System.Drawing.Color c;
            if (FENSABEX_MakeLayer_ColorCodec.TryParse(s, out c))
                return FENSABEX_MakeLayer_ColorCodec.ToHex(c);
            return "";
        }
    }
}
