/*
 * Shows a fixed-size, topmost dialog that edits the aliases for the Copy and Move commands. Each
 * text box starts with the alias currently found for its macro and command, or a dash when none is
 * found. On OK, the Copy row and then the Move row are trimmed and passed to the alias service,
 * and the dialog closes with true. Rows refused because of a conflict are recorded and exposed
 * through SkippedRows. Cancel closes with false without applying anything.
 */
using Eto.Drawing;
using Eto.Forms;
using Rhino;
using System;
using System.Collections.Generic;

namespace VELBEREX
{
    /// <summary>
    /// Settings dialog with two alias inputs, one for Copy and one for Move.
    /// </summary>
    public class FENSABEX_GCM_OptionDialog : Dialog<bool>
    {
        private readonly FENSABEX_GCM_Session _session;
        private TextBox _tbMove;
        private TextBox _tbCopy;
        /// <summary>
        /// Only ApplyAndTally adds to this list, during OK. The caller reads it through SkippedRows
        /// after the dialog closes.
        /// </summary>
        private readonly List<FENSABEX_GCM_SkippedRow> _skipped = new List<FENSABEX_GCM_SkippedRow>();

        public FENSABEX_GCM_OptionDialog(FENSABEX_GCM_Session session)
        {
            _session = session;
            // Setup exceptions are logged and not rethrown, so the caller still receives a dialog
            // object.
            try
            {
                Title = FENSABEX_GCM_Strings.LBL_GCM_OPTION_TITLE;
                ClientSize = new Size(300, 200);
                Padding = new Padding(12);
                Topmost = true;
                Resizable = false;
                BackgroundColor = FENSABEX_GCM_DesignTokens.DialogBg;
                BuildUi();
            }
            catch (Exception ex)
            {
                FENSABEX_GCM_Config.Error("OptionDialog init failed", ex.Message);
            }
        }

        /// <summary>
        /// Rows whose alias was skipped because of an existing-alias conflict.
        /// </summary>
        public IReadOnlyList<FENSABEX_GCM_SkippedRow> SkippedRows { get { return _skipped; } }

        /// <summary>
        /// Minimal row record surfaced to the caller for conflict aggregation:
        /// the row's identifier, the alias the user attempted, and the
        /// existing alias blocking the apply.
        /// </summary>
        public class FENSABEX_GCM_SkippedRow
        {
            /// <summary>
            /// FullName holds the command name passed to ApplyRow. ExistingMacro holds the blocking
            /// value reported in the apply result.
            /// </summary>
            public string FullName { get; set; }
            public string AttemptedLabel { get; set; }
            public string ExistingMacro { get; set; }
        }

        private void BuildUi()
        {
            var labelMove = new Label { Text = FENSABEX_GCM_Strings.LBL_GCM_OPTION_MOVE, TextColor = FENSABEX_GCM_DesignTokens.TextColor, TextAlignment = TextAlignment.Center };
            var labelCopy = new Label { Text = FENSABEX_GCM_Strings.LBL_GCM_OPTION_COPY, TextColor = FENSABEX_GCM_DesignTokens.TextColor, TextAlignment = TextAlignment.Center};

            var copyAliasLabel = new Label
            {
                Text = _session.GcLabel + " " + FENSABEX_GCM_Strings.LBL_GCM_COLON,
                TextColor = FENSABEX_GCM_DesignTokens.TextColor,
                VerticalAlignment = VerticalAlignment.Center
            };
            // The dash fallback stays in the box if the user leaves it untouched, and that same
            // text is what ApplyRow receives on OK.
            _tbCopy = new TextBox
            {
                Text = FENSABEX_GCM_AliasService.FindLabel(FENSABEX_GCM_Config.MACRO_GC, FENSABEX_GC_Config.CMD_GC) ?? FENSABEX_GCM_Strings.LBL_DASH,
                Width = 120
            };

            var moveAliasLabel = new Label
            {
                Text = _session.GmLabel + " " + FENSABEX_GCM_Strings.LBL_GCM_COLON,
                TextColor = FENSABEX_GCM_DesignTokens.TextColor,
                VerticalAlignment = VerticalAlignment.Center
            };
            _tbMove = new TextBox
            {
                Text = FENSABEX_GCM_AliasService.FindLabel(FENSABEX_GCM_Config.MACRO_GM, FENSABEX_GM_Config.CMD_GM) ?? FENSABEX_GCM_Strings.LBL_DASH,
                Width = 120
            };

            var btnOk = new Button { Text = FENSABEX_GCM_Strings.LBL_GCM_MSG_OK, Size = new Size(51, 35) };
            btnOk.Click += OnOkClick;

            var btnCancel = new Button { Text = FENSABEX_GCM_Strings.LBL_GCM_MSG_CANCEL, Size = new Size(51, 35) };
            btnCancel.Click += OnCancel;

            var copyRow = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing = 6,
                VerticalContentAlignment = VerticalAlignment.Center,
                Items = { copyAliasLabel, _tbCopy }
            };
            var moveRow = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing = 6,
                VerticalContentAlignment = VerticalAlignment.Center,
                Items = { moveAliasLabel, _tbMove }
            };
            var btnRow = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing = 24,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                Items = { btnOk, btnCancel }
            };

            var layout = new DynamicLayout { Spacing = new Size(6,6) };
            layout.AddRow(labelMove);
            layout.AddRow(labelCopy);
            layout.AddCentered(copyRow);
            layout.AddCentered(moveRow);
            // A null entry adds an empty row that takes the spare height, which pushes the button
            // row to the bottom.
            layout.Add(null);
            layout.AddCentered(btnRow);
            Content = layout;
        }

        private void OnOk()
        {
            try
            {
                int okCount = 0, removedCount = 0, skipCount = 0;

                // Copy is applied before Move, and both calls share the three counters by
                // reference.
                ApplyAndTally(FENSABEX_GCM_Config.MACRO_GC, FENSABEX_GC_Config.CMD_GC, _tbCopy.Text,
                    ref okCount, ref removedCount, ref skipCount);
                ApplyAndTally(FENSABEX_GCM_Config.MACRO_GM, FENSABEX_GM_Config.CMD_GM, _tbMove.Text,
                    ref okCount, ref removedCount, ref skipCount);

                // This line is reached only when both rows applied without throwing. If either row
                // throws, the dialog stays open and the message is logged.
                Close(true);
            }
            catch (Exception ex)
            {
                FENSABEX_GCM_Config.Error("OK click failed", ex.Message);
            }
        }

        private void ApplyAndTally(string macro, string fullName, string labelInput,
            ref int ok, ref int removed, ref int skip)
        {
            // A null Text is treated like the dash placeholder. Surrounding whitespace is removed
            // before applying, so " ab " is sent as "ab".
            string trimmed = (labelInput ?? FENSABEX_GCM_Strings.LBL_DASH).Trim();
            FENSABEX_GCM_ApplyResult result = FENSABEX_GCM_AliasService.ApplyRow(macro, trimmed, fullName);
            // Any outcome other than these three leaves all counters unchanged and records
            // nothing.
            switch (result.Outcome)
            {
                case FENSABEX_GCM_ApplyOutcome.Registered:
                    ok++;
                    break;
                case FENSABEX_GCM_ApplyOutcome.Removed:
                    removed++;
                    break;
                case FENSABEX_GCM_ApplyOutcome.Skipped_Conflict:
                    skip++;
                    // The trimmed text is recorded here, which matches exactly what was sent to
                    // ApplyRow.
                    _skipped.Add(new FENSABEX_GCM_SkippedRow
                    {
                        FullName = fullName,
                        AttemptedLabel = trimmed,
                        ExistingMacro = result.ExistingMacro
                    });
                    break;
            }
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            OnOk();
        }

        private void OnCancel(object sender, EventArgs e)
        {
            Close(false);
        }
    }
}
