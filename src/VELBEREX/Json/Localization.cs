namespace VELBEREX.Json
{
    /// <summary>
    /// FENSABEX_TA のメッセージ
    /// </summary>
    public static class Localization
    {
        public const string FensabexTaCommandName = "FENSABEX_TA";
        public const string JkKtaErrorDocMissing = "[FENSABEX_TA] ドキュメントがありません。";
        public const string FensabexTaErrorFindingInitialText = "[FENSABEX_TA] 選択済みテキストの取得に失敗しました: ";
        public const string FensabexTaErrorEncounteredTrace = "テキストを選択し直して、もう一度実行してください。";
        public const string FensabexTaErrorDisplayingDialog = "[FENSABEX_TA] ダイアログの表示に失敗しました: ";
        public const string FensabexTaDialogErrorTrace = "もう一度実行してください。";
        public const string FensabexTaCommandCanceled = "FENSABEX_TA をキャンセルしました。";
        public const string FensabexTaErrorSelectingText = "[FENSABEX_TA] テキストの選択に失敗しました: ";
        public const string FensabexTaNoObjectSelectedCanceled = "テキストが選択されていないため、キャンセルしました。";
        public const string FensabexTaErrorExecutingAlignment = "[FENSABEX_TA] 位置合わせに失敗しました: ";
        public const string FensabexTaAlignmentErrorTrace = "元に戻して、もう一度実行してください。";
        public const string FensabexTaCommandCompleted = "{0} 個のテキストを {1} に揃えました。";
        public const string FensabexTaUnexpectedError = "[FENSABEX_TA] 予期しないエラー: ";
        public const string FensabexTaUnexpectedErrorTrace = "もう一度実行してください。";
        public const string FensabexTaErrorSearchingSelectedText = "[FENSABEX_TA] 選択済みテキストの検索に失敗しました: ";
        public const string FensabexTaSelectMultiplePrompt = "揃えるテキストを選択 (";
        public const string DefaultSuffix = ")";
        public const string FensabexTaErrorGettingTextObjects = "[FENSABEX_TA] テキストの取得に失敗しました: ";
        public const string FensabexTaSelectionErrorTrace = "テキストを選択し直してください。";
        public const string FensabexTaErrorReplaceFailed = "[FENSABEX_TA] テキストを置き換えられませんでした: ";
        public const string FensabexTaErrorProcessingObject = "[FENSABEX_TA] テキストの処理に失敗しました: ";
        public const string FensabexTaErrorProcessingCell = "[FENSABEX_TA] セルの描画に失敗しました: ";
        public const string FensabexTaErrorSelectingCell = "[FENSABEX_TA] セルの選択に失敗しました: ";
        public const string FensabexTaErrorOnCloseFailed = "[FENSABEX_TA] ダイアログを閉じられませんでした: ";
        public const string FontFamilyName = "Arial";
        public const string FontGlyph = "A";
    }
}
