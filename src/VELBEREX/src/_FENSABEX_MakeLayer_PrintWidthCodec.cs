/*
 * Maps print widths between Rhino's ShowPrintWidths dialog, which returns a double, and the string
 * tokens kept in the CSV. On encoding, 0 becomes "default", the hairline value 0.0001 becomes "H"
 * and any negative becomes "NP". Other widths are written with up to four decimals in invariant
 * culture. TryDecode reverses this case-insensitively, and it turns "NP" back into -1 whatever
 * negative value was first encoded.
 */
using System;
using System.Globalization;
using Rhino.UI;

namespace VELBEREX
{
    // FENSABEX-MakeLayer: 印刷線幅エンコード。
    // Rhino のダイアログは double sentinel を返すので、
    // 内部で string token に往復する。文化圏（小数点設定等）の影響を避けるため
    // 数値は InvariantCulture で扱う。
    public static class FENSABEX_MakeLayer_PrintWidthCodec
    {
        /// <summary>
        /// Dialog results below this are treated as cancellation; the no-print marker -1 lies well
        /// above it.
        /// </summary>
        public const double SENTINEL_THRESHOLD = -1e10;
        public const double HAIRLINE_MM = 0.0001;
        public const double NOPRINT_MARKER = -1.0;

        // ダイアログを開いて token を返す。キャンセル時 false。
        public static bool TryShowDialog(out string token)
        {
            token = "";
            try
            {
                double selected = Dialogs.ShowPrintWidths(
                    "Select Print Width",
                    "Select a print width",
                    0.0);
                if (selected < SENTINEL_THRESHOLD) return false;
                token = EncodeToken(selected);
                return true;
            }
            catch (Exception ex)
            {
                // An exception is logged and treated like a cancel, leaving token as "".
                FENSABEX_MakeLayer_Config.ErrorLog("ShowPrintWidths failed: " + ex.Message);
                return false;
            }
        }

        public static string EncodeToken(double w)
        {
            // Only an exact 0.0 maps to "default".
            if (w == 0.0) return "default";
            // Hairline is matched within 1e-9, and it is tested before the negative check.
            if (Math.Abs(w - HAIRLINE_MM) < 1e-9) return "H";
            // Any negative, for example -0.5, encodes as "NP".
            if (w < 0.0) return "NP";
            // For example, 0.35 gives "0.35", 0.123456 gives "0.1235" and 1.0 gives "1".
            return w.ToString("0.####", CultureInfo.InvariantCulture);
        }

        public static bool TryDecode(string token, out double plotWeight)
        {
            plotWeight = 0.0;
            // A null or empty token fails and leaves plotWeight at 0.
            if (string.IsNullOrEmpty(token)) return false;
            string t = token.Trim();
            if (t.Equals("default", StringComparison.OrdinalIgnoreCase)) { plotWeight = 0.0; return true; }
            if (t.Equals("H", StringComparison.OrdinalIgnoreCase))        { plotWeight = HAIRLINE_MM; return true; }
            if (t.Equals("NP", StringComparison.OrdinalIgnoreCase))       { plotWeight = NOPRINT_MARKER; return true; }
            double v;
            // Plain numbers are accepted as written, including negatives and exponent forms such
            // as 1e-3.
            if (double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
            {
                plotWeight = v;
                return true;
            }
            return false;
        }
    }
}
