namespace VELBEREX
{
    /// <summary>
    /// FENSABEX_XLINE command name and command-line messages.
    /// </summary>
    public static class ObriliaRosettaTx
    {
        public const string DisplayXlineXline = "FENSABEX_XLINE";
        public const string FENSABEX_XLINE_Err_NoActiveDoc = "[FENSABEX_XLINE] 활성 문서가 없습니다.";
        public const string FENSABEX_XLINE_Err_CouldntCreateLayer = "[FENSABEX_XLINE] " + FENSABEX_XLINE_Defaults.FIXED_LAYER + " 레이어를 만들 수 없습니다.";
        public const string FENSABEX_XLINE_Err_CheckPermissions = "[FENSABEX_XLINE] 문서에 레이어를 추가할 수 있는지 확인하세요.";
        public const string FENSABEX_SCREEN_Cause = "[";
        public const string FENSABEX_COLORBURST_Threw = "] 오류: ";
        public const string FENSABEX_XLINE_Err_VerifyLayerGroup = "[FENSABEX_XLINE] 레이어 상태를 확인한 뒤 다시 시도하세요.";
        public const string FENSABEX_WINDOW_ErasePreset = "FENSABEX_XLINE 지우기";
        public const string FENSABEX_COMBO_Erased = "[FENSABEX_XLINE] 지움: ";
        public const string FENSABEX_COMBO_Drawn = "[FENSABEX_XLINE] 그림: ";
        public const string FENSABEX_XLINE_Obj_XlineObjectsOnFensabexXline = "개 (" + FENSABEX_XLINE_Defaults.FIXED_LAYER + " 레이어)";
        public const string FENSABEX_MARKERS_Erase = "[FENSABEX_XLINE] 지우기 오류: ";
        public const string FENSABEX_XLINE_Err_CheckCadLayerOsnap = "[FENSABEX_XLINE] 레이어가 잠겨 있지 않은지 확인하세요.";
        public const string FENSABEX_COLORS_UndoRecord = "[FENSABEX_XLINE] 실행 취소 기록 오류: ";
        public const string FENSABEX_GRID_IdOnly_5 = "FENSABEX_XLINE 그리기";
        public const string FENSABEX_XLINE_Err_PickPointsSame = "[FENSABEX_XLINE] 두 점이 같은 위치입니다.";
        public const string FENSABEX_XLINE_Err_TryAgainDiffer = "[FENSABEX_XLINE] 서로 다른 두 점을 지정하세요.";
        public const string FENSABEX_ANGLE_Err_Draw = "[FENSABEX_XLINE] 그리기 오류: ";
        public const string FENSABEX_XLINE_Err_VerifyLayerCad = "[FENSABEX_XLINE] 레이어 상태를 확인하세요.";
        public const string FENSABEX_XLINE_Err_OrthoRestoreFailed = "[FENSABEX_XLINE] 직교 모드 복원 오류: ";
    }
}
