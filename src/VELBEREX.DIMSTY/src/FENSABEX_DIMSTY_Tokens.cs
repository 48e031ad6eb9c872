using Eto.Drawing;

// Кольори оформлення діалогів.
namespace VELBEREX
{
    // Кольори інтерфейсу діалогу: світле тло і чорний текст.
    public static class FENSABEX_DM_DesignTokens
    {
        // Біле тло діалогу.
        public const string DialogBgHex = "#FFFFFF";
        // Чорний основний колір тексту на тлі.
        public const string TextColorHex = "#000000";

        // Обчислений при першому виклику колір тла діалогу з константи DialogBgHex.
        private static Color? _dialogBg;
        public static Color DialogBg
        {
            get
            {
                if (!_dialogBg.HasValue)
                {
                    _dialogBg = Color.Parse(DialogBgHex);
                }
                return _dialogBg.Value;
            }
        }

        // Обчислений при першому виклику колір основного тексту з константи TextColorHex.
        private static Color? _textColor;
        public static Color TextColor
        {
            get
            {
                if (!_textColor.HasValue)
                {
                    _textColor = Color.Parse(TextColorHex);
                }
                return _textColor.Value;
            }
        }
    }
}
