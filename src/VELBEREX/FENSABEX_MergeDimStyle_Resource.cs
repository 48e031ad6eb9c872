namespace VELBEREX
{
    /// <summary>
    /// 尺寸样式合并对话框的界面文字。
    /// </summary>
    public static class FENSABEX_MergeDimStyle_Resource
    {
        public const string MergeDimStyleDialog_Title = "Merge DimStyles";
        public const string Common_MoveRight = "→";
        public const string Common_MoveLeft = "←";
        public const string SrcAvail_Header = "DimStyles";
        public const string Target_Header_ThinSpace = "\u2009";
        public const string TargetLeft_Header = "Target DimStyle";
        public const string DoomedAvail_Header = "Candidates";
        public const string DoomedList_Header = "DimStyles to merge (deleted)";
        public const string MergeDim_Help = FENSABEX_MergeDimStyleProtected.NoticeText;
        public const string Common_OK = "OK";
        public const string Common_Cancel = "Cancel";
    }
}
