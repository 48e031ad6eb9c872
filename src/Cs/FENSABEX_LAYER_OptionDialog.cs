/*
 * Shows a modal Eto dialog with one row per non-pending command: its key, a text box prefilled
 * with the label the alias service currently reports, and its description. BuildUi stores each
 * text box in a dictionary under the command key. When OK is clicked, ApplyAll walks the commands
 * in the same order, reads those boxes back and passes each row's text to the alias service. Rows
 * rejected as conflicts are collected for the caller to read after the dialog closes. The dialog
 * result is true only when ApplyAll completes; Cancel, construction errors and apply errors close
 * it with false.
 */
using System;
using System.Collections.Generic;
using Eto.Drawing;
using Eto.Forms;
using Rhino.UI;

namespace VELBEREX
{
    public class FENSABEX_LAYER_OptionDialog : Dialog<bool>
    {
        /// <summary>
        /// One record per row whose label the alias service rejected as a conflict: the command's
        /// full name, the trimmed text that was tried, and the macro the service reported.
        /// </summary>
        public class FENSABEX_LAYER_SkippedRow
        {
            public string FullName { get; set; }
            public string AttemptedLabel { get; set; }
            public string ExistingMacro { get; set; }
        }

        /// <summary>
        /// Filled by ApplyAll, so it is only meaningful after the dialog closed through OK.
        /// </summary>
        public IReadOnlyList<FENSABEX_LAYER_SkippedRow> SkippedRows => m_skipped;

        /// <summary>
        /// Ordinal keys; if two commands share a Key, the later row overwrites the earlier box, and
        /// ApplyAll then reads that one box for both commands.
        /// </summary>
        private readonly Dictionary<string, TextBox> m_editByKey = new Dictionary<string, TextBox>(StringComparer.Ordinal);
        private readonly List<FENSABEX_LAYER_SkippedRow> m_skipped = new List<FENSABEX_LAYER_SkippedRow>();

        public FENSABEX_LAYER_OptionDialog()
        {
            try
            {
                Title = ql.sc.NS();
                Padding = new Padding(12);
                Resizable = false;
                Topmost = true;
                BackgroundColor = FENSABEX_LAYER_DesignTokens.DialogBg;
                // Starting at false means any close that does not pass an explicit value reports
                // "not applied".
                Result = false;
                BuildUi();
                // Centering waits for Shown, so CenterOnParent reads the dialog's Width and Height
                // only once it is on screen.
                Shown += OnShown;
            }
            catch (Exception ex)
            {
                FENSABEX_LAYER_Log.Error(ql.sc.bK(), ex.Message);
                // A failure while building the UI closes the dialog at once with false instead of
                // showing a partial form.
                Close(false);
            }
        }

        private void CenterOnParent()
        {
            try
            {
                var owner = RhinoEtoApp.MainWindow;
                // Without a Rhino main window, the dialog keeps its default position.
                if (owner == null)
                {
                    return;
                }

                int ox = owner.Location.X;
                int oy = owner.Location.Y;
                int ow = owner.Width;
                int oh = owner.Height;

                int dw = this.Width;
                int dh = this.Height;

                // Integer centering: an owner at (100,50) sized 1000x800 and a dialog of 300x400
                // give (100+700/2, 50+400/2) = (450,250); odd differences round toward zero.
                Location = new Point(ox + (ow - dw) / 2, oy + (oh - dh) / 2);
            }
            catch (Exception ex)
            {
                FENSABEX_LAYER_Log.Error(ql.sc.Ns(), ex.Message);
            }
        }

        private void BuildUi()
        {
            var layout = new DynamicLayout { Spacing = new Size(8, 4) };

            var titleLbl = new Label
            {
                Text = ql.sc.bL(),
                TextColor = FENSABEX_LAYER_DesignTokens.TextColor,
                TextAlignment = TextAlignment.Center
            };
            layout.AddRow(titleLbl);
            layout.AddSpace();

            foreach (var cmd in FENSABEX_LAYER_Commands.All)
            {
                // ApplyAll applies the same IsPending filter, so rows built here and rows applied
                // later match.
                if (cmd.IsPending)
                {
                    continue;
                }

                string current = FENSABEX_LAYER_AliasService.FindLabel(cmd.Macro, cmd.FullName);
                // A null or empty label falls back to the value of ql.sc.J(), so the text box
                // never starts out null.
                if (string.IsNullOrEmpty(current))
                {
                    current = ql.sc.J();
                }

                var keyLbl = new Label { Text = cmd.Key, TextColor = FENSABEX_LAYER_DesignTokens.TextColor, VerticalAlignment = VerticalAlignment.Top, Width = 36 };
                var entry = new TextBox { Text = current, Width = 90 };
                m_editByKey[cmd.Key] = entry;
                var descLbl = new Label { Text = cmd.Description, TextColor = FENSABEX_LAYER_DesignTokens.TextColor, VerticalAlignment = VerticalAlignment.Top };

                layout.AddRow(keyLbl, entry, descLbl);
            }

            var btnOk = new Button { Text = ql.sc.bM(), Size = new Size(52, 30) };
            btnOk.Click += OnOkClick;
            var btnCancel = new Button { Text = ql.sc.n(), Size = new Size(52, 30) };
            btnCancel.Click += OnCancelClick;

            var buttonRow = new TableLayout
            {
                Spacing = new Size(17, 0),
                Padding = new Padding(0, 8, 0, 0)
            };
            // The scalable empty cells on both sides push the two fixed-width buttons to the
            // centre of the row.
            buttonRow.Rows.Add(new TableRow(
                new TableCell(null, true),
                new TableCell(btnOk, false),
                new TableCell(btnCancel, false),
                new TableCell(null, true)));

            var root = new DynamicLayout { Spacing = new Size(6, 6) };
            root.Add(layout);
            root.Add(buttonRow);

            Content = root;
        }

        private void ApplyAll()
        {
            // Cleared on every apply, so SkippedRows reflects only the most recent OK press.
            m_skipped.Clear();
            int registered = 0;
            int removed = 0;
            int skipped = 0;

            foreach (var cmd in FENSABEX_LAYER_Commands.All)
            {
                // Commands without a text box, such as ones that had no row built in BuildUi, are
                // not applied.
                if (cmd.IsPending || !m_editByKey.ContainsKey(cmd.Key))
                {
                    continue;
                }

                // A null Text falls back to the same value used for empty labels in BuildUi.
                string text = m_editByKey[cmd.Key].Text ?? ql.sc.J();
                // The untrimmed text is passed on; only the conflict record below stores a trimmed
                // copy.
                var result = FENSABEX_LAYER_AliasService.ApplyRow(cmd.Macro, text, cmd.FullName);

                switch (result.Outcome)
                {
                    case FENSABEX_LAYER_ApplyOutcome.Registered: registered++; break;
                    case FENSABEX_LAYER_ApplyOutcome.Removed: removed++; break;
                    // Conflicts are recorded as rows rather than counted, since the caller needs
                    // the name and the competing macro.
                    case FENSABEX_LAYER_ApplyOutcome.Skipped_Conflict:
                        m_skipped.Add(new FENSABEX_LAYER_SkippedRow
                        {
                            FullName = cmd.FullName,
                            AttemptedLabel = text.Trim(),
                            ExistingMacro = result.ExistingMacro
                        });
                        break;
                    case FENSABEX_LAYER_ApplyOutcome.Skipped_Empty:
                    case FENSABEX_LAYER_ApplyOutcome.Skipped_NoChange:
                    default:
                        skipped++;
                        break;
                }
            }

            // Reached only when every row applied without throwing; on an exception OnOkClick
            // closes with false, but rows already applied are not rolled back.
            Close(true);
        }

        private void OnShown(object sender, EventArgs e)
        {
            try { CenterOnParent(); }
            catch (Exception ex) { FENSABEX_LAYER_Log.Error(ql.sc.NT(), ex.Message); }
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            try { ApplyAll(); }
            catch (Exception ex) { FENSABEX_LAYER_Log.Error(ql.sc.bm(), ex.Message); Close(false); }
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            try { Close(false); }
            catch (Exception ex) { FENSABEX_LAYER_Log.Error(ql.sc.Nt(), ex.Message); }
        }
    }
}
