/*
 * Reads a positive scale factor from user text, trying invariant parsing and then a
 * comma-as-decimal retry, and returns the fallback for blank, non-positive or unreadable input.
 */
using System;
using System.Globalization;
using Rhino;
using ql;

namespace VELBEREX
{
    public static class FENSABEX_TB_LocaleParse
    {
        public static double ParseScale(string input, double fallback)
        {
            if (string.IsNullOrWhiteSpace(input)) return fallback;

            // 前後の空白を削除
            string cleaned = input.Trim();

            // InvariantCulture(英語圏初期値)でまず解釈
            if (double.TryParse(cleaned, NumberStyles.Float, CultureInfo.InvariantCulture, out double invariantResult))
            {
                // Zero and negatives are rejected, so "-2" returns the fallback.
                return invariantResult > 0 ? invariantResult : fallback;
            }

            // カンマを小数点に置き換えた上でInvariant解釈する
            string normalized = cleaned.Replace(',', '.');
            // Float style disallows commas, so "1,5" fails the first pass and succeeds here as
            // "1.5".
            if (double.TryParse(normalized, NumberStyles.Float, CultureInfo.InvariantCulture, out invariantResult))
            {
                return invariantResult > 0 ? invariantResult : fallback;

            }

            // 全く読めない時はフォールバックで初期値を返して終了
            RhinoApp.WriteLine(sc.Pt() + input + sc.PU() + fallback.ToString(CultureInfo.InvariantCulture) + sc.Bc());
            return fallback;
        }
    }
}
