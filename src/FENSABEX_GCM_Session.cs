/*
 * Converts distances between millimetres and the active document's model units, and provides a
 * lazily created singleton that caches two command labels and reads and writes two per-document
 * values. Labels come from FENSABEX_GCM_AliasService.FindLabel at construction and on each
 * Refresh, falling back to "GC" and "GM" when it returns null. The distance is kept in the
 * document's string table in millimetres and converted to model units when read, so the stored
 * number does not depend on the document's unit setting. The preview mode is stored as its integer
 * value. Every method catches exceptions and reports them, and readers fall back to 0.0 or
 * LineOnly.
 */
using System;
using System.Globalization;
using Rhino;

namespace VELBEREX
{
    // 밀리 값과 문서 단위계 값 사이의 변환
    internal static class FENSABEX_UnitConvert
    {
        /// 밀리 값을 문서 단위계 값으로.
        public static double MmToModel(RhinoDoc doc, double value)
        {
            // A null document, a scale that is not a positive finite number, or an exception
            // leaves the value unchanged; for example, in a centimetre document the scale is 0.1,
            // so 25 mm becomes 2.5.
            try
            {
                if (doc == null) return value;
                double scale = RhinoMath.UnitScale(UnitSystem.Millimeters, doc.ModelUnitSystem);
                if (scale <= 0 || double.IsNaN(scale) || double.IsInfinity(scale)) return value;
                return value * scale;
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine("[Error:UiToInternal] " + ex.Message);
                return value;
            }
        }

        /// 문서 단위계 값을 밀리 값으로.
        public static double ModelToMm(RhinoDoc doc, double value)
        {
            // This is the inverse of MmToModel: in a centimetre document the scale is 10, so 2.5
            // becomes 25 mm.
            try
            {
                if (doc == null) return value;
                double scale = RhinoMath.UnitScale(doc.ModelUnitSystem, UnitSystem.Millimeters);
                if (scale <= 0 || double.IsNaN(scale) || double.IsInfinity(scale)) return value;
                return value * scale;
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine("[Error:InternalToUi] " + ex.Message);
                return value;
            }
        }
    }

    // 별칭 라벨 캐시와 문서별 저장값을 다루는 세션 싱글톤
    public class FENSABEX_GCM_Session
    {
        // 싱글톤
        private static FENSABEX_GCM_Session _instance;
        public static FENSABEX_GCM_Session Instance
        {
            // Created on first access, and the constructor runs Refresh, so the labels are filled
            // before any caller reads them.
            get { return _instance ?? (_instance = new FENSABEX_GCM_Session()); }
        }

        public const string FENSABEX_GCM_VAR1_DistanceKey = "FENSABEX_GCM_Distance";
        public const string FENSABEX_GCM_VAR2_PreviewModeKey = "FENSABEX_GCM_PreviewMode";

        // 2행 현재 라벨 캐시
        public string GcLabel { get { return _gcLabel; } }
        public string GmLabel { get { return _gmLabel; } }
        /// <summary>
        /// These start at the recommended labels, so they still hold a value if Refresh throws on
        /// its first run.
        /// </summary>
        private string _gcLabel = RECOMMENDED_GC;
        private string _gmLabel = RECOMMENDED_GM;

        public const string RECOMMENDED_GC = "GC";
        public const string RECOMMENDED_GM = "GM";

        private FENSABEX_GCM_Session()
        {
            Refresh();
        }

        // 별칭을 다시 읽어 2행 라벨을 채웁니다.
        public void Refresh()
        {
            try
            {
                // If the GC lookup throws, neither label changes, because the exception skips the
                // GM line.
                _gcLabel = FENSABEX_GCM_AliasService.FindLabel(FENSABEX_GCM_Config.MACRO_GC, FENSABEX_GC_Config.CMD_GC) ?? RECOMMENDED_GC;
                _gmLabel = FENSABEX_GCM_AliasService.FindLabel(FENSABEX_GCM_Config.MACRO_GM, FENSABEX_GM_Config.CMD_GM) ?? RECOMMENDED_GM;
            }
            catch (Exception ex)
            {
                FENSABEX_GCM_Config.Error("Session", ex.Message);
            }
        }

        // 저장 답안 읽기
        public double GetStoredDistance()
        {
            try
            {
                RhinoDoc rdoc = RhinoDoc.ActiveDoc;
                if (rdoc == null) return 0.0;

                // A missing, empty or unparsable entry yields 0.0, the same result as having no
                // active document.
                string raw = rdoc.Strings.GetValue(FENSABEX_GCM_VAR1_DistanceKey);
                double d;
                // G17로 저장한 값을 그대로 받습니다.
                if (!string.IsNullOrEmpty(raw) && double.TryParse(raw,
                    NumberStyles.Float,
                    CultureInfo.InvariantCulture, out d))
                    return FENSABEX_UnitConvert.MmToModel(rdoc, d); // 파일값(밀리) -> 표시단위

                return 0.0;
            }
            catch (Exception ex)
            {
                FENSABEX_GCM_Config.Error("GetStoredDistance", ex.Message);
                return 0.0;
            }
        }

        // long double(G17). 파일값은 항상 밀리로 씁니다.
        public void SaveDistance(double d)
        {
            try
            {
                RhinoDoc rdoc = RhinoDoc.ActiveDoc;
                if (rdoc == null) return;

                // Converting to millimetres before writing keeps the stored number independent of
                // the current model units, and G17 keeps enough digits to parse back to the same
                // double.
                double mm = FENSABEX_UnitConvert.ModelToMm(rdoc, d); // 사용자 단위계 -> 밀리
                rdoc.Strings.SetString(FENSABEX_GCM_VAR1_DistanceKey,
                    mm.ToString("G17", CultureInfo.InvariantCulture));
            }
            catch (Exception ex)
            {
                FENSABEX_GCM_Config.Error("SaveDistance", ex.Message);
                FENSABEX_GCM_Config.Hint("실패 진행.");
            }
        }

        // 미리보기 모드 왕복용입니다. 정수로만 저장합니다.
        public FENSABEX_GCM_PreviewMode GetStoredPreviewMode()
        {
            try
            {
                RhinoDoc rdoc = RhinoDoc.ActiveDoc;
                if (rdoc == null) return FENSABEX_GCM_PreviewMode.LineOnly;

                string raw = rdoc.Strings.GetValue(FENSABEX_GCM_VAR2_PreviewModeKey);
                int n;
                // Only integers that match a defined enum member are accepted, and any other
                // stored number falls back to LineOnly.
                if (!string.IsNullOrEmpty(raw) && int.TryParse(raw, NumberStyles.Integer, CultureInfo.InvariantCulture, out n)
                    && Enum.IsDefined(typeof(FENSABEX_GCM_PreviewMode), n))
                    return (FENSABEX_GCM_PreviewMode)n;

                return FENSABEX_GCM_PreviewMode.LineOnly;
            }
            catch (Exception ex)
            {
                FENSABEX_GCM_Config.Error("GetStoredPreviewMode", ex.Message);
                return FENSABEX_GCM_PreviewMode.LineOnly;
            }
        }

        public void SavePreviewMode(FENSABEX_GCM_PreviewMode m)
        {
            try
            {
                RhinoDoc rdoc = RhinoDoc.ActiveDoc;
                if (rdoc == null) return;

                // The enum is written as its integer, so GetStoredPreviewMode can read it back
                // with int.TryParse.
                rdoc.Strings.SetString(FENSABEX_GCM_VAR2_PreviewModeKey, ((int)m).ToString(CultureInfo.InvariantCulture));
            }
            catch (Exception ex)
            {
                FENSABEX_GCM_Config.Error("SavePreviewMode", ex.Message);
            }
        }
    }
}
