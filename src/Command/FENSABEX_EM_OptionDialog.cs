/*
 * Shows a modal editor with one row per command in FENSABEX_EM_Commands.All: a label and a text
 * box pre-filled with the command's current alias from FENSABEX_EM_AliasService.FindLabel.
 * BuildLayout keeps each box in _aliasBoxes under the command's FullName. OnOkClick walks the same
 * command list, trims each box's text and hands it to ApplyRow. Rows rejected as conflicts are
 * collected into SkippedRows for the caller. Only the OK path sets UserCancelled to false; every
 * other way of closing leaves it at its initial true.
 */
using System;
using System.Collections.Generic;
using Eto.Drawing;
using Eto.Forms;

namespace VELBEREX
{
    /// <summary>
    /// 全コマンドの label + macro を一覧編集するオプションダイアログ。
    /// </summary>
    public class FENSABEX_EM_OptionDialog : Dialog<bool>
    {
        /// <summary>
        /// Fixed pixel widths for the label and the alias box. Each row is its own StackLayout, so
        /// equal widths are what keep the columns aligned from row to row.
        /// </summary>
        private const int LabelWidth = 80;
        private const int AliasWidth = 120;

        private readonly FENSABEX_EM_Session _session;

        /// <summary>
        /// Filled in BuildLayout and read back in OnOkClick by FullName. If two commands share a
        /// FullName, the later box replaces the earlier one, and OK applies that one box's text to
        /// both commands.
        /// </summary>
        private readonly Dictionary<string, TextBox> _aliasBoxes =
            new Dictionary<string, TextBox>();

        /// <summary>
        /// Starts true so that Cancel, Escape, closing the window or a failed OK all report a
        /// cancel; only a completed OnOkClick clears it.
        /// </summary>
        private bool _userCancelled = true;

        /// <summary>既存のエイリアスと衝突したため保存をスキップした行。</summary>
        public class FENSABEX_EM_SkippedRow
        {
            public string FullName { get; set; }

            /// <summary>ユーザーが意図していたラベル。</summary>
            public string AttemptedLabel { get; set; }

            /// <summary>既に保存されているマクロ（根拠表示用）。</summary>
            public string ExistingMacro { get; set; }
        }

        /// <summary>
        /// Appended in OnOkClick once for each Skipped_Conflict outcome, so it stays empty when the
        /// dialog is cancelled.
        /// </summary>
        private readonly List<FENSABEX_EM_SkippedRow> _skippedRows = new List<FENSABEX_EM_SkippedRow>();

        /// <summary>OK 後に Conflict で保存スキップした行（空なら無し）。</summary>
        public System.Collections.Generic.IReadOnlyList<FENSABEX_EM_SkippedRow> SkippedRows
        {
            get { return _skippedRows; }
        }

        public bool UserCancelled
        {
            get { return _userCancelled; }
        }

        /// <summary>
        /// Errors while building are reported through FENSABEX_EM_Config.Error and swallowed, so
        /// the dialog object still exists and may be shown partly built.
        /// </summary>
        public FENSABEX_EM_OptionDialog(FENSABEX_EM_Session session)
        {
            _session = session;
            try
            {
                this.Title = ql.sc.Je();
                this.Padding = new Padding(6);
                this.Topmost = true;
                this.Resizable = false;
                // ダイアログ地色
                this.BackgroundColor = FENSABEX_EM_DesignTokens.DialogBg;
                this.BuildLayout();
            }
            catch (Exception ex)
            {
                FENSABEX_EM_Config.Error(ql.sc.bK(), ex.Message);
            }
        }

        private void BuildLayout()
        {
            var topLbl = new Label
            {
                Text = ql.sc.bk(),
                TextColor = FENSABEX_EM_DesignTokens.TextColor,
                TextAlignment = TextAlignment.Center
            };
            var legendLabel = new Label
            {
                Text = ql.sc.bL(),
                TextColor = FENSABEX_EM_DesignTokens.TextColor,
                TextAlignment = TextAlignment.Center
            };

            var grid = new DynamicLayout { Spacing = new Size(4, 3) };
            // Rows appear in the same order as FENSABEX_EM_Commands.All, and OnOkClick later walks
            // that same order.
            foreach (var c in FENSABEX_EM_Commands.All)
            {
                var lbl = new Label
                {
                    Text = _session.GetLabel(c.FullName) + ql.sc.bl(),
                    TextColor = FENSABEX_EM_DesignTokens.TextColor,
                    VerticalAlignment = VerticalAlignment.Center,
                    Width = LabelWidth
                };

                // Looks up the alias by both macro and FullName. When none is found, the null
                // falls back to the string from ql.sc.J().
                var currentAlias = FENSABEX_EM_AliasService.FindLabel(c.Macro, c.FullName);
                var txt = new TextBox { Text = currentAlias ?? ql.sc.J(), Width = AliasWidth };
                // Registering the box here is what lets OnOkClick find this row's text again.
                _aliasBoxes[c.FullName] = txt;

                var rowItem = new StackLayout
                {
                    Orientation = Orientation.Horizontal,
                    Spacing = 6,
                    VerticalContentAlignment = VerticalAlignment.Center,
                    Items =
                    {
                        new StackLayoutItem(lbl, false),
                        new StackLayoutItem(txt, false),
                    }
                };

                grid.AddRow(rowItem);
            }

            var btnOk = new Button
            {
                Text = ql.sc.bM(),
                Size = new Size(52, 30)
            };
            btnOk.Click += OnOkClick;

            var btnCancel = new Button
            {
                Text = ql.sc.n(),
                Size = new Size(52, 30)
            };
            btnCancel.Click += OnCancelClick;

            var buttonRow = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing = 17,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                Items =
                {
                    new StackLayoutItem(btnOk, false),
                    new StackLayoutItem(btnCancel, false),
                }
            };

            // Escape triggers btnCancel and Enter triggers btnOk, so the keyboard follows the same
            // two handlers as the mouse.
            this.AbortButton = btnCancel;
            this.DefaultButton = btnOk;

            var root = new DynamicLayout { Spacing = new Size(6, 6) };
            root.AddRow(topLbl);
            root.AddRow(legendLabel);
            root.AddRow(grid);
            // A null row in a DynamicLayout acts as a stretching spacer, pushing the centred
            // button row to the bottom.
            root.AddRow((Control[])null);
            root.AddCentered(buttonRow);

            this.Content = root;
        }

        private void OnOkClick(object s, System.EventArgs e)
        {
            try
            {
                // Outcomes are tallied per kind; ApplyRow outcomes not listed in the switch fall
                // through uncounted.
                int registered = 0, removed = 0, conflictSkip = 0;

                foreach (var c in FENSABEX_EM_Commands.All)
                {
                    // A command with no box is skipped instead of being applied with empty input.
                    if (!_aliasBoxes.TryGetValue(c.FullName, out var txt)) continue;
                    // Null text falls back to the ql.sc.J() string, and Trim keeps leading or
                    // trailing spaces out of the stored label.
                    var label = (txt.Text ?? ql.sc.J()).Trim();

                    // ApplyRow decides whether the row registers, removes or conflicts. This
                    // dialog only reacts to the outcome it returns.
                    var outcome = FENSABEX_EM_AliasService.ApplyRow(c.Macro, label, c.FullName);
                    switch (outcome.Outcome)
                    {
                        case FENSABEX_EM_ApplyOutcome.Registered:
                            registered++;
                            break;
                        case FENSABEX_EM_ApplyOutcome.Removed:
                            removed++;
                            break;
                        // The attempted label and the macro already holding it are kept so the
                        // caller can show why the row was not saved.
                        case FENSABEX_EM_ApplyOutcome.Skipped_Conflict:
                            conflictSkip++;
                            _skippedRows.Add(new FENSABEX_EM_SkippedRow
                            {
                                FullName = c.FullName,
                                AttemptedLabel = label,
                                ExistingMacro = outcome.ExistingMacro
                            });
                            break;
                    }
                }

                // Set before Close so the caller reads false as soon as ShowModal returns true.
                _userCancelled = false;
                this.Close(true);
            }
            catch (Exception ex)
            {
                // On failure the dialog stays open and UserCancelled remains true. Rows already
                // appended to _skippedRows stay in the list.
                FENSABEX_EM_Config.Error(ql.sc.bm(), ex.Message);
            }
        }

        private void OnCancelClick(object s, System.EventArgs e)
        {
            try
            {
                // Closing with false leaves _userCancelled at true.
                this.Close(false);
            }
            catch (Exception ex)
            {
                FENSABEX_EM_Config.Error(ql.sc.bN(), ex.Message);
            }
        }
    }
}
