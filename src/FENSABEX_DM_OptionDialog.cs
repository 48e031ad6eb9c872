using System;
using Eto.Drawing;
using Eto.Forms;
using System.Collections.Generic;
using System.Linq;
using VELBEREX;

namespace VELBEREX
{
    public class FENSABEX_DM_OptionDialog : Dialog<bool>
    {
        public class FENSABEX_DM_SkippedRow
        {
            public string FullName { get; set; }

            public string AttemptedLabel { get; set; }

            public string ExistingMacro { get; set; }
        }

        private const int LabelWidth = 80;

        private const int TextBoxWidth = 120;

        private readonly FENSABEX_DM_Session _session;

        private readonly Dictionary<string, TextBox> _textBoxes = new Dictionary<string, TextBox>();

        private bool _cancelled = true;

        private readonly List<FENSABEX_DM_SkippedRow> _skippedRows = new List<FENSABEX_DM_SkippedRow>();

        public bool UserCancelled => _cancelled;

        public IReadOnlyList<FENSABEX_DM_SkippedRow> SkippedRows => _skippedRows;

        public FENSABEX_DM_OptionDialog(FENSABEX_DM_Session session)
        {
            _session = session;
            try
            {
                base.Title = ql.sc.eK();
                base.Padding = new Padding(6);
                base.Topmost = true;
                base.Resizable = false;
                BackgroundColor = FENSABEX_DM_DesignTokens.DialogBg;
                BuildLayout();
            }
            catch (Exception ex)
            {
                FENSABEX_DM_Config.Error(ql.sc.bK(), ex.Message);
            }
        }

        private void BuildLayout()
        {
            Label titleLabel = new Label
            {
                Text = ql.sc.bk(),
                TextColor = FENSABEX_DM_DesignTokens.TextColor,
                TextAlignment = TextAlignment.Center
            };
            Label hintLabel = new Label
            {
                Text = ql.sc.bL(),
                TextColor = FENSABEX_DM_DesignTokens.TextColor,
                TextAlignment = TextAlignment.Center
            };
            DynamicLayout rowsLayout = new DynamicLayout
            {
                Spacing = new Size(4, 3)
            };
            foreach (FENSABEX_DM_CommandDef command in FENSABEX_DM_Commands.All)
            {
                Label rowLabel = new Label
                {
                    Text = _session.GetLabel(command.FullName) + ql.sc.bl(),
                    TextColor = FENSABEX_DM_DesignTokens.TextColor,
                    VerticalAlignment = VerticalAlignment.Top,
                    Width = LabelWidth
                };
                string text = FENSABEX_DM_AliasService.FindLabel(command.Macro, command.FullName);
                TextBox textBox = new TextBox
                {
                    Text = text ?? ql.sc.J(),
                    Width = TextBoxWidth
                };
                _textBoxes[command.FullName] = textBox;
                StackLayout row = new StackLayout
                {
                    Orientation = Orientation.Horizontal,
                    Spacing = 6,
                    VerticalContentAlignment = VerticalAlignment.Top,
                    Items = { rowLabel, textBox }
                };
                rowsLayout.AddRow(new Control[1] { row });
            }
            Button okButton = new Button
            {
                Text = ql.sc.bM(),
                Size = new Size(52, 30)
            };
            okButton.Click += OnOkClick;
            Button cancelButton = new Button
            {
                Text = ql.sc.n(),
                Size = new Size(52, 30)
            };
            cancelButton.Click += OnCancelClick;
            base.AbortButton = cancelButton;
            StackLayout buttons = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing = 17,
                HorizontalContentAlignment = HorizontalAlignment.Left,
                Items = { okButton, cancelButton }
            };
            DynamicLayout layout = new DynamicLayout
            {
                Spacing = new Size(6, 6)
            };
            layout.AddRow(new Control[1] { titleLabel });
            layout.AddRow(new Control[1] { hintLabel });
            layout.AddRow(new Control[1] { rowsLayout });
            layout.AddRow((Control[])null);
            layout.AddCentered(buttons, default(Padding?), default(Size?), default(bool?), default(bool?), true, true);
            base.Content = layout;
        }

        private void ApplyChanges()
        {
            try
            {
                int registered = 0;
                int removed = 0;
                int skipped = 0;
                foreach (FENSABEX_DM_CommandDef command in FENSABEX_DM_Commands.All)
                {
                    if (_textBoxes.TryGetValue(command.FullName, out var value))
                    {
                        string text = (value.Text ?? ql.sc.J()).Trim();
                        FENSABEX_DM_ApplyResult result = FENSABEX_DM_AliasService.ApplyRow(command.Macro, text, command.FullName);
                        switch (result.Outcome)
                        {
                            case FENSABEX_DM_ApplyOutcome.Registered:
                                registered++;
                                break;
                            case FENSABEX_DM_ApplyOutcome.Removed:
                                removed++;
                                break;
                            case FENSABEX_DM_ApplyOutcome.Skipped_Conflict:
                                skipped++;
                                _skippedRows.Add(new FENSABEX_DM_SkippedRow
                                {
                                    FullName = command.FullName,
                                    AttemptedLabel = text,
                                    ExistingMacro = result.ExistingMacro
                                });
                                break;
                        }
                    }
                }
                _cancelled = false;
                base.Close(true);
            }
            catch (Exception ex)
            {
                FENSABEX_DM_Config.Error(ql.sc.bm(), ex.Message);
            }
        }

        private void OnOkClick(object s, EventArgs e)
        {
            ApplyChanges();
        }

        private void OnCancelClick(object s, EventArgs e)
        {
            try
            {
                base.Close(false);
            }
            catch (Exception ex)
            {
                FENSABEX_DM_Config.Error(ql.sc.bN(), ex.Message);
            }
        }
    }
}
