namespace VELBEREX
{
    /// <summary>
    /// Texts of the GC / GM commands and of the alias option dialog.
    /// </summary>
    public static class FENSABEX_GCM_Strings
    {
        public const string LBL_GCM_MSG_NO_DOC = "No active document.";
        public const string LBL_GCM_MSG_NO_DOC_HINT = "Open a document and run the command again.";
        public const string LBL_GCM_COMENT_SELECT = "Select objects to ";
        public const string LBL_COPY = "copy";
        public const string LBL_MOVE = "move";
        public const string LBL_GCM_MSG_CANCEL_NO_OBJECTS = "Nothing selected. Cancelled.";
        public const string LBL_GCM_MSG_CANCEL_EMPTY_RETRY = "Select at least one object and run the command again.";
        public const string LBL_GCM_MSG_PROMPT_SOURCE = "Base point";
        public const string LBL_GCM_MSG_NO_ACTIVE_VIEW = "No active view.";
        public const string LBL_GCM_MSG_PARA_MOVE_CANCEL = "Cancelled.";
        public const string LBL_GCM_MSG_PROMPT_FIRST_USE = "No distance stored yet: pick the point at the distance to use";
        public const string LBL_GCM_MSG_DISTANCE_ZERO = "The distance is zero. Cancelled.";
        public const string LBL_GCM_MSG_PROMPT_TARGET = "Direction (Enter = last direction)";
        public const string LBL_GCM_OPTION_SET_DISTANCE = "Distance";
        public const string LBL_GCM_MSG_PROMPT_NEW_DISTANCE = "Point at the new distance";
        public const string LBL_GCM_OPTION_TITLE = "GC / GM aliases";
        public const string LBL_GCM_OPTION_MOVE = "GM: move by the stored distance";
        public const string LBL_GCM_OPTION_COPY = "GC: copy by the stored distance";
        public const string LBL_GCM_COLON = ":";
        public const string LBL_GCM_MSG_OK = "OK";
        public const string LBL_GCM_MSG_CANCEL = "Cancel";
        public const string LBL_DASH = "";
    }

    /// <summary>Undo record names of GC / GM.</summary>
    public static class FENSABEX_GCM_EtoHost
    {
        public const string LBL_GCM_COMENT_COPY = "GC copy";
        public const string LBL_GCM_COMENT_MOVE = "GM move";
    }

    public static class FENSABEX_GC_Config
    {
        public const string CMD_GC = "FENSABEX_GC";
    }

    public static class FENSABEX_GM_Config
    {
        public const string CMD_GM = "FENSABEX_GM";
    }
}
