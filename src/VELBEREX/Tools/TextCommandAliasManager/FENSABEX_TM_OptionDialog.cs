/*
 * Modal Eto dialog returning bool that lets the user edit one alias label per command. Build
 * creates a row for each entry of FENSABEX_TM_Commands.All and keys its box by FullName in
 * _textBoxes; the row caption comes from the session cache, and the box is prefilled with the
 * alias FindLabel reports. Apply walks the same list, passes each trimmed box text to
 * FENSABEX_TM_AliasService.ApplyRow, records conflicting rows in SkippedRows, then closes with
 * true. Cancel closes with false. Callers read UserCancelled and SkippedRows after the dialog
 * returns.
 */
using System;
using System.Collections.Generic;
using Eto.Drawing;
using Eto.Forms;
using Rhino.UI;
using static VELBEREX.FENSABEX_TM_Env;

namespace VELBEREX
{
    /// <summary>
    /// Main dialog: full list of text-command aliases with inline TextBoxes. One Apply
    /// button at bottom; conflicted rows are collected in SkippedRows after apply.
    /// </summary>
    public class FENSABEX_TM_OptionDialog : Dialog<bool>
    {
        // Fixed widths for the row label and its text box.
        private const int LABEL_WIDTH = 80;
        private const int TEXTBOX_WIDTH = 120;

        /// <summary>
        /// Used only during Build, to supply row captions.
        /// </summary>
        private readonly FENSABEX_TM_Session _session;
        /// <summary>
        /// Filled in Build and read in ApplyAliasChanges. If two commands share a FullName, only
        /// the later box stays in the map, so only that box is read on apply.
        /// </summary>
        private readonly Dictionary<string, TextBox> _textBoxes = new Dictionary<string, TextBox>();
        /// <summary>
        /// Starts true so every close other than a completed apply leaves it true: Cancel, Escape
        /// through AbortButton, or the window's close box. Only ApplyAliasChanges clears it.
        /// </summary>
        private bool _userCancelled = true;

        /// <summary>
        /// True when the dialog was closed via cancel/X rather than successful Apply.
        /// </summary>
        public bool UserCancelled => _userCancelled;

        /// <summary>
        /// Construction errors are logged rather than thrown, so a failure inside Build still
        /// returns a dialog, possibly with only some rows or no content.
        /// </summary>
        public FENSABEX_TM_OptionDialog(FENSABEX_TM_Session session)
        {
            _session = session;
            try
            {
                this.Title = ET("6c0730221cd210");
                this.Padding = new Padding(6);
                this.Topmost = true;
                this.Resizable = false;
                this.BackgroundColor = FENSABEX_TM_DesignTokens.DialogBg;
                Build();
            }
            catch (Exception ex)
            {
                FENSABEX_TM_Config.Error(ET("6c0730221cd211"), ex.Message);
            }
        }

        private void Build()
        {
            var descriptionLabel = new Label
            {
                Text = ET("6c0730221c570c"),
                TextColor = FENSABEX_TM_DesignTokens.TextColor,
                TextAlignment = TextAlignment.Center
            };

            var helpLabel = new Label
            {
                Text = ET("6c0730221cd211"),
                TextColor = FENSABEX_TM_DesignTokens.TextColor,
                TextAlignment = TextAlignment.Center
            };

            var rowsLayout = new DynamicLayout
            {
                Spacing = new Size(4, 3)
            };

            foreach (FENSABEX_TM_CommandDef cmd in FENSABEX_TM_Commands.All)
            {
                var label = new Label
                {
                    Text = _session.GetLabel(cmd.FullName) + ET("6c0730221cd212"),
                    TextColor = FENSABEX_TM_DesignTokens.TextColor,
                    VerticalAlignment = VerticalAlignment.Center,
                    Width = LABEL_WIDTH,
                };

                var textBox = new TextBox
                {
                    Text = FENSABEX_TM_AliasService.FindLabel(cmd.Macro, cmd.FullName) ?? string.Empty,
                    Width = TEXTBOX_WIDTH,
                };
                _textBoxes[cmd.FullName] = textBox;

                var row = new StackLayout
                {
                    Orientation = Orientation.Horizontal,
                    Spacing = 6,
                    VerticalContentAlignment = VerticalAlignment.Center,
                    Items = { label, textBox },
                };

                // Single-item AddRow per row keeps each label→textbox coupling as a
                // distinct horizontal unit.
                rowsLayout.AddRow(row);
            }

            var applyButton = new Button
            {
                Text = ET("6c0730221cd213"),
                Size = new Size(52, 30),
            };
            applyButton.Click += OnApplyClick;

            var cancelButton = new Button
            {
                Text = ET("6c0730221c5706"),
                Size = new Size(52, 30),
            };
            cancelButton.Click += OnCancelClick;

            // Makes Escape trigger cancelButton, so it closes through OnCancelClick like a click.
            this.AbortButton = cancelButton;

            var buttonStack = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing = 17,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                Items = { applyButton, cancelButton },
            };

            var rootLayout = new DynamicLayout
            {
                Spacing = new Size(6, 6)
            };

            rootLayout.AddRow(descriptionLabel);
            rootLayout.AddRow(helpLabel);

            rootLayout.AddRow(rowsLayout);

            rootLayout.AddRow((Control[])null);
            rootLayout.AddCentered(buttonStack, horizontalCenter: true, verticalCenter: true);

            this.Content = rootLayout;
        }

        /// <summary>
        /// Ordered list of rows that were skipped (conflict) on Apply.
        /// </summary>
        public IReadOnlyList<FENSABEX_TM_SkippedRow> SkippedRows => _skippedRows;

        /// <summary>
        /// One row that hit the Conflict outcome, for the end-of-apply report.
        /// </summary>
        public class FENSABEX_TM_SkippedRow
        {
            public string FullName { get; set; }
            public string AttemptedLabel { get; set; }
            public string ExistingMacro { get; set; }
        }

        /// <summary>
        /// Appended only for Skipped_Conflict outcomes, in Commands.All order, so its entries
        /// follow the on-screen row order.
        /// </summary>
        private readonly List<FENSABEX_TM_SkippedRow> _skippedRows = new List<FENSABEX_TM_SkippedRow>();

        private void ApplyAliasChanges()
        {
            try
            {
                int registered = 0;
                int removed = 0;
                int conflicts = 0;

                // Stage in Commands.All order so the skipped-rows report lines up with the UI.
                foreach (FENSABEX_TM_CommandDef cmd in FENSABEX_TM_Commands.All)
                {
                    TextBox tb;
                    // A command with no box, for example when Build stopped partway, is passed
                    // over without calling ApplyRow.
                    if (!_textBoxes.TryGetValue(cmd.FullName, out tb))
                        continue;

                    // A null Text is treated as empty, and whitespace is trimmed, so a box holding
                    // only spaces sends an empty string to ApplyRow.
                    string newLabel = (tb.Text ?? string.Empty).Trim();
                    FENSABEX_TM_ApplyResult result = FENSABEX_TM_AliasService.ApplyRow(cmd.Macro, newLabel, cmd.FullName);

                    // Outcomes other than the three listed record nothing.
                    switch (result.Outcome)
                    {
                        case FENSABEX_TM_ApplyOutcome.Registered: registered++; break;
                        case FENSABEX_TM_ApplyOutcome.Removed: removed++; break;
                        case FENSABEX_TM_ApplyOutcome.Skipped_Conflict:
                            conflicts++;
                            _skippedRows.Add(new FENSABEX_TM_SkippedRow
                            {
                                FullName = cmd.FullName,
                                AttemptedLabel = newLabel,
                                ExistingMacro = result.ExistingMacro,
                            });
                            break;
                    }
                }

                // Cleared before Close so the flag already reads false when the dialog returns
                // true. If anything above throws, the catch logs it, the dialog stays open with
                // the flag unchanged, and ApplyRow calls already made are not undone here.
                _userCancelled = false;
                this.Close(true);
            }
            catch (Exception ex)
            {
                FENSABEX_TM_Config.Error(ET("6c0730221cd214"), ex.Message);
            }
        }

        private void OnApplyClick(object sender, EventArgs e)
        {
            ApplyAliasChanges();
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            try
            {
                this.Close(false);
            }
            catch (Exception ex)
            {
                FENSABEX_TM_Config.Error(ET("6c0730221cd215"), ex.Message);
            }
        }
    }
}
