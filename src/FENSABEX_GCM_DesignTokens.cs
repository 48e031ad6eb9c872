using Eto.Drawing;

namespace VELBEREX
{
    public static class FENSABEX_GCM_DesignTokens
    {
        public const string DialogBgHex = "#FFFFFF";
        public const string TextColorHex = "#000000";

        private static Color? _bg;
        private static Color? _fg;

        /// 대화창 배경 색 (처음 읽을 때 한 번만 만듭니다)
        public static Color DialogBg
        {
            get { if (_bg == null) _bg = Color.Parse(DialogBgHex); return _bg.Value; }
        }

        /// 글씨 색 (처음 읽을 때 한 번만 만듭니다)
        public static Color TextColor
        {
            get { if (_fg == null) _fg = Color.Parse(TextColorHex); return _fg.Value; }
        }
    }
}
