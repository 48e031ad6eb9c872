namespace VELBEREX
{
    public partial class FENSABEX_DM_MainDialog
    {
        private const string FENSABEX_DM_CHR_DialogTitle = "FENSABEX_DIM";
        private static string FENSABEX_DM_CHR_AliasDialogConstruction => ql.sc.bO();
        private static string FENSABEX_DM_CHR_AliasGetWindowLocation => ql.sc.bo();
        private static string FENSABEX_DM_CHR_OptionText => ql.sc.bP();
        private static string FENSABEX_DM_CHR_CancelText => ql.sc.n();
        private static string FENSABEX_DM_CHR_AliasConfirmSelection => ql.sc.QZ();
        private static string FENSABEX_DM_CHR_AliasRearrange => ql.sc.bp();
        private static string FENSABEX_DM_CHR_AliasSkippedRowsSuffix => ql.sc.bQ();
        private static string FENSABEX_DM_CHR_AliasSkippedRowIndent => ql.sc.bq();
        private static string FENSABEX_DM_CHR_AliasSkippedRowSeparator => ql.sc.bR();
        private static string FENSABEX_DM_CHR_AliasSkippedRowOccupiedBy => ql.sc.br();
        private static string FENSABEX_DM_CHR_AliasSkippedRowBracket => ql.sc.bS();
        private static string FENSABEX_DM_CHR_AliasHintInvalidSkipped => ql.sc.bs();
        private static string FENSABEX_DM_CHR_AliasOpenOptions => ql.sc.bT();
        private static string FENSABEX_DM_CHR_AliasCancelButton => ql.sc.bt();
    }

    public partial class FENSABEX_DIM
    {
        private const string FENSABEX_DM_CMD_Name = "FENSABEX_DIM";
        private static string FENSABEX_DM_CHR_ErrorNoActiveDoc => ql.sc.B();
        private static string FENSABEX_DM_CHR_ErrorNoActiveDocSuffix => ql.sc.bu();
        private static string FENSABEX_DM_CHR_ErrorHintPrefix => ql.sc.bV();
        private static string FENSABEX_DM_CHR_ErrorNoActiveDocHint => ql.sc.Bc();
        private static string FENSABEX_DM_CHR_RunScriptPrefix => ql.sc.v();
        private static string FENSABEX_DM_CHR_ErrorPrefix => ql.sc.B();
        private static string FENSABEX_DM_CHR_ErrorCommandSuffix => ql.sc.bv();
        private const string FENSABEX_DM_CHR_ErrorFooter = "FENSABEX_DIM stopped.";
    }
}
