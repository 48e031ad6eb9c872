namespace VELBEREX
{
    /// <summary>
    /// Catalog of the five categories shown in the main menu.
    /// Each row carries the button label, the command name, the alias macro
    /// behind it and the recommended alias label.
    /// </summary>
    public static class FENSABEX_FREE_Categories
    {
        public static readonly System.Collections.Generic.List<FENSABEX_FREE_CategoryInfo> All = new()
        {
            new FENSABEX_FREE_CategoryInfo { Label = "수정",   FullName = "FENSABEX_MODIFY", Macro = FENSABEX_FREE_Config.MACRO_MODIFY, Recommended = "JM" },
            new FENSABEX_FREE_CategoryInfo { Label = "레이어", FullName = "FENSABEX_LAYER",  Macro = FENSABEX_FREE_Config.MACRO_LAYER,  Recommended = "JL" },
            new FENSABEX_FREE_CategoryInfo { Label = "문자",   FullName = "FENSABEX_TEXT",   Macro = FENSABEX_FREE_Config.MACRO_TEXT,   Recommended = "JT" },
            new FENSABEX_FREE_CategoryInfo { Label = "블록",   FullName = "FENSABEX_BLOCK",  Macro = FENSABEX_FREE_Config.MACRO_BLOCK,  Recommended = "JB" },
            new FENSABEX_FREE_CategoryInfo { Label = "치수",   FullName = "FENSABEX_DIM",    Macro = FENSABEX_FREE_Config.MACRO_DIM,    Recommended = "JD" },
        };
    }
}
