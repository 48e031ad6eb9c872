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
            new FENSABEX_FREE_CategoryInfo { Label = "작업층",       FullName = "FENSABEX_Workingplane", Macro = "^FENSABEX_Workingplane ",   Recommended = "WP" },
            new FENSABEX_FREE_CategoryInfo { Label = "개체속성",     FullName = "FENSABEX_ObjectInfo",   Macro = "^FENSABEX_ObjectInfo ",     Recommended = "IN" },
            new FENSABEX_FREE_CategoryInfo { Label = "프로젝트 정리", FullName = "FENSABEX_WB",           Macro = "^FENSABEX_WB ",             Recommended = "WB" },
            new FENSABEX_FREE_CategoryInfo { Label = "Spine",        FullName = "FENSABEX_Curve",        Macro = "^FENSABEX_Curve ",          Recommended = "SP" },
            new FENSABEX_FREE_CategoryInfo { Label = "Editing",      FullName = "FENSABEX_Editting",     Macro = "^FENSABEX_Editting ",       Recommended = "ED" },
        };
    }
}
