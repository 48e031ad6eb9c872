/*
 * Builds a modal dialog that lists one row per command definition, showing the command's current
 * label beside a text box prefilled with its existing alias. On OK, each row's trimmed text goes
 * to the alias service. The service reports whether the alias was registered, removed or skipped
 * because of a conflict. Conflicting rows are collected so the caller can read them through
 * SkippedRows after the dialog closes. Text boxes are keyed by the command's full name so the
 * apply step can match them back to their definitions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Eto.Forms;
using Eto.Drawing;
using Rhino.UI;

namespace VELBEREX
{
    #region 옵션 다이얼로그

    /// <summary>
    /// Closes with true only after every row has been passed to the alias service. The cancel
    /// button closes it with false.
    /// </summary>
    public class FENSABEX_BM_OptionDialog : Dialog<bool>
    {
        #region 익명 결과 행 (공개)

        /// <summary>
        /// 사용자가 입력한 라벨이 다른 명령의 기존 Alias 에 이미 등록되어 있어
        /// 시스템 보호상 등록하지 못한 행. Confirm 후 호출자가 콘솔에 안내 출력.
        /// </summary>
        public class FENSABEX_BM_SkippedRow
        {
            /// <summary>
            /// FullName and AttemptedLabel come from the row; ExistingMacro is whatever the alias
            /// service reported as already holding that label.
            /// </summary>
            public string FullName { get; set; }
            public string AttemptedLabel { get; set; }
            public string ExistingMacro { get; set; }
        }

        #endregion

        #region 레이아웃 상수

        private const int CONFIG_LABEL_WIDTH = 80;
        private const int CONFIG_INPUT_WIDTH = 120;

        #endregion

        #region 필드

        /// <summary>
        /// Used here only to read the display label shown in front of each text box.
        /// </summary>
        private readonly FENSABEX_BM_Session _session;
        /// <summary>
        /// Filled by BuildLayout and read by ApplyChanges; a second definition with the same
        /// FullName would replace the first entry.
        /// </summary>
        private readonly Dictionary<string, TextBox> _textBoxes = new Dictionary<string, TextBox>();
        /// <summary>
        /// Starts true, so any close other than a completed ApplyChanges (cancel, Escape, window
        /// close, or an exception while applying) reports cancelled.
        /// </summary>
        private bool _userCancelled = true;
        /// <summary>
        /// Appended only inside ApplyChanges, once per row whose outcome is Skipped_Conflict.
        /// </summary>
        private readonly List<FENSABEX_BM_SkippedRow> _skippedRows = new List<FENSABEX_BM_SkippedRow>();

        #endregion

        #region 생성자

        public FENSABEX_BM_OptionDialog(FENSABEX_BM_Session session)
        {
            _session = session;
            // Setup errors are reported through FENSABEX_BM_Config.Error and swallowed, so the
            // constructor itself does not throw.
            try
            {
                Title = "Label";
                Padding = new Padding(6);
                Topmost = true;
                Resizable = false;
                BackgroundColor = FENSABEX_BM_DesignTokens.DialogBg;
                BuildLayout();
            }
            catch (Exception ex) { FENSABEX_BM_Config.Error("옵션창 초기화 실패", ex.Message); }
        }

        #endregion

        #region UI 구성

        private void BuildLayout()
        {
            Label titleLabel = new Label()
            {
                Text = "LABEL 수정",
                TextColor = FENSABEX_BM_DesignTokens.TextColor,
                TextAlignment = TextAlignment.Center
            };

            Label helperLabel = new Label()
            {
                Text = "별칭을 빈칸으로 만들면 초기화됩니다.",
                TextColor = FENSABEX_BM_DesignTokens.TextColor,
                TextAlignment = TextAlignment.Center
            };

            DynamicLayout configTable = new DynamicLayout()
            {
                Spacing = new Size(4, 3)
            };

            // Rows appear in the same order as FENSABEX_BM_Commands.All, which is also the order
            // ApplyChanges walks.
            foreach (FENSABEX_BM_CommandDef def in FENSABEX_BM_Commands.All)
            {
                Label cmdLabel = new Label()
                {
                    Text = _session.GetLabel(def.FullName) + ":",
                    TextColor = FENSABEX_BM_DesignTokens.TextColor,
                    VerticalAlignment = VerticalAlignment.Center,
                    Width = CONFIG_LABEL_WIDTH
                };

                // A null result (no alias found) shows as an empty text box.
                string existing = FENSABEX_BM_AliasService.FindLabel(def.Macro, def.FullName);

                TextBox inputBox = new TextBox()
                {
                    Text = existing ?? "",
                    Width = CONFIG_INPUT_WIDTH
                };

                // Stored so ApplyChanges can read the edited text for this definition later.
                _textBoxes[def.FullName] = inputBox;

                StackLayout rowLayout = new StackLayout()
                {
                    Orientation = Orientation.Horizontal,
                    Spacing = 6,
                    VerticalContentAlignment = VerticalAlignment.Center,
                    Items = { cmdLabel, inputBox }
                };

                configTable.AddRow(rowLayout);
            }

            Button btnOk = new Button()
            {
                Text = "확인",
                Size = new Size(52, 30)
            };
            btnOk.Click += OnOk;

            Button btnCancel = new Button()
            {
                Text = "취소",
                Size = new Size(52, 30)
            };
            btnCancel.Click += OnCancel;
            // Escape runs OnCancel and Enter runs OnOk.
            AbortButton = btnCancel;
            DefaultButton = btnOk;

            StackLayout buttonRow = new StackLayout()
            {
                Orientation = Orientation.Horizontal,
                Spacing = 17,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                Items = { btnOk, btnCancel }
            };

            DynamicLayout outerLayout = new DynamicLayout()
            {
                Spacing = new Size(6, 6)
            };

            outerLayout.AddRow(titleLabel);
            outerLayout.AddRow(helperLabel);
            outerLayout.AddRow(configTable);

            outerLayout.AddRow(null);
            outerLayout.AddCentered(buttonRow);

            Content = outerLayout;
        }

        #endregion

        #region 충돌 스킵 행 (저장 + 사용자 인지)

        /// <summary>
        /// 충돌로 등록이 스킵된 행 목록. 메인 창이 다이얼로그 종료 직후 조회.
        /// </summary>
        public IReadOnlyList<FENSABEX_BM_SkippedRow> SkippedRows => _skippedRows;

        /// <summary>
        /// Each row is sent to ApplyRow, even if unchanged. For example, "  ab " is sent as "ab"
        /// and a blank field as "". ApplyRow alone decides which outcome that gives.
        /// </summary>
        private void ApplyChanges()
        {
            try
            {
                int registered = 0, removed = 0, skipped = 0;

                foreach (FENSABEX_BM_CommandDef def in FENSABEX_BM_Commands.All)
                {
                    // Definitions without a text box are skipped rather than sent as empty.
                    if (!_textBoxes.TryGetValue(def.FullName, out TextBox box)) continue;

                    string attemptedLabel = (box.Text ?? "").Trim();
                    FENSABEX_BM_ApplyResult result = FENSABEX_BM_AliasService.ApplyRow(
                        def.Macro, attemptedLabel, def.FullName);

                    // Outcomes other than the three listed are ignored here.
                    switch (result.Outcome)
                    {
                        case FENSABEX_BM_ApplyOutcome.Registered: registered++; break;
                        case FENSABEX_BM_ApplyOutcome.Removed:    removed++;    break;
                        case FENSABEX_BM_ApplyOutcome.Skipped_Conflict:
                            skipped++;
                            _skippedRows.Add(new FENSABEX_BM_SkippedRow
                            {
                                FullName = def.FullName,
                                AttemptedLabel = attemptedLabel,
                                ExistingMacro = result.ExistingMacro
                            });
                            break;
                    }
                }

                // Reached only after the whole loop; an exception jumps to the catch and leaves
                // the dialog open and still marked cancelled.
                _userCancelled = false;
                Close(true);
            }
            catch (Exception ex) { FENSABEX_BM_Config.Error("옵션창 적용 실패", ex.Message); }
        }

        private void OnOk(object sender, EventArgs e)
        {
            ApplyChanges();
        }
     
        private void OnCancel(object sender, EventArgs e)
        {
            try
            {
                Close(false);
            }
            catch (Exception ex) { FENSABEX_BM_Config.Error("옵션창 취소 실패", ex.Message); }
        }

        /// <summary>
        /// True unless ApplyChanges ran to completion.
        /// </summary>
        public bool UserCancelled { get { return _userCancelled; } }

        #endregion
    }

    #endregion
}
