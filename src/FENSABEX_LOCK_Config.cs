/*
 * Korean UI text, command names and logging helpers. The three writers each put one line on the
 * Rhino command line: a ql.sc string as a prefix, then the message. MarkError makes sure a red
 * error layer exists in the document. It does not move any object onto that layer.
 */
using Rhino;
using System;
using Rhino.DocObjects.Tables;

namespace VELBEREX
{
    public static class FENSABEX_LOCK_Config
    {
        public const string ERROR_LAYER  = "0-FENSABEX-ERROR";
        public const string GUI_NAME = "FENSABEX_LOCK";
        public const string GUI_MAKE_LOCK = "FENSABEX_MAKE_LOCK";
        public const string GUI_UNLOCK = "FENSABEX_UNLOCK";
        public const string UI_TITLE = "FENSABEX LOCK";
        public const string UI_SELECT_LOCK = "선택 락업";
        public const string UI_SELECT_UNLOCK = "노출 처리";
        public const string UI_UNLOCK_MODE = "노출 모드";
        public const string UI_UNLOCK_PARTIAL = "단면 노출";
        public const string UI_UNLOCK_ALL = "전체 노출";
        public const string UI_CANCEL = "닫기";
        public const string UI_SIZE_SPACE = "";
        public const string PROMPT_ISSELECT = "노출 모드 선택 (1=단면 노출 2=전체 노출)";
        public const string MSG_CANCELLED = "취소되었습니다";
        public const string ERROR_INTERNAL = "알 수 없는 옵션 ";
        public const string ERROR_HINT_INVALID_INPUT = "Rhino를 다시 시작한 뒤 명령을 다시 실행하세요";
        public const string ERROR_HINT_GENERAL = "객체와 레이어 상태를 확인한 뒤 다시 시도하세요";

        public static void Info(string msg)
        {
            RhinoApp.WriteLine(ql.sc.A() + msg);
        }

        /// <summary>
        /// The location label and the message are joined on one line, with a ql.sc string written
        /// between them.
        /// </summary>
        public static void Error(string where, string msg)
        {
            RhinoApp.WriteLine(ql.sc.B() + where + ql.sc.b() + msg);
        }

        public static void Hint(string msg)
        {
            RhinoApp.WriteLine(ql.sc.a() + msg);
        }

        /// <summary>
        /// A null document returns at once.
        /// </summary>
        public static void MarkError(Rhino.RhinoDoc rdoc, Exception ex)
        {
            if (rdoc == null) return;
            try
            {
                // 錯誤圖層使用單一固定名稱
                if (rdoc.Layers.FindByFullPath(ql.sc.Hw(), -1) < 0)
                {
                    // The layer name comes from ql.sc.Hw(), not from the ERROR_LAYER constant, so
                    // changing the constant alone does not rename the layer.
                    rdoc.Layers.Add(new Rhino.DocObjects.Layer
                    {
                        Name  = ql.sc.Hw(),
                        Color = System.Drawing.Color.Red
                    });
                }
            }
            catch { }
        }
    }
}
