using System.Collections.Generic;

namespace VELBEREX
{
    // Text-command editor texts and colours, by id.
    public static class FENSABEX_TM_Env
    {
        private static readonly Dictionary<string, string> s_texts = new Dictionary<string, string>
        {
            ["6c0730221c5704"] = "FindLabel",
            ["6c0730221c5706"] = "취소",
            ["6c0730221c570c"] = "LABEL 수정",
            ["6c0730221c570f"] = "#000000",
            ["6c0730221c5710"] = "ApplyRow",
            ["6c0730221c5711"] = "Paint",
            ["6c0730221c5712"] = "#FFC8D4",
            ["6c0730221c5713"] = "OnPaint",
            ["6c0730221cd210"] = "Label",
            ["6c0730221cd211"] = "별칭을 빈칸으로 만들면 초기화됩니다.",
            ["6c0730221cd212"] = ":",
            ["6c0730221cd213"] = "확인",
            ["6c0730221cd214"] = "옵션창 적용 실패",
            ["6c0730221cd215"] = "옵션창 취소 실패",
        };

        public static string ET(string id)
        {
            return s_texts[id];
        }
    }
}
