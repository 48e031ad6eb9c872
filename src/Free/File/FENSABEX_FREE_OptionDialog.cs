using System;
using System.Collections.Generic;
using Eto.Drawing;
using Eto.Forms;

namespace VELBEREX
{
    /// <summary>
    /// Single-page option dialog: Five labeled TextBoxes for the five-fixed-category model.
    /// Apply writes each row through FENSABEX_FREE_AliasService.ApplyRow(); Cancel discards
    /// in-memory edits without writing anything.
    /// </summary>
    public class FENSABEX_FREE_OptionDialog : Dialog<bool>
    {
        private const int LabelWidth = 70;
        private const int TextBoxWidth = 110;

        private readonly Dictionary<string, TextBox> _textBoxes = new(StringComparer.Ordinal);
        private readonly List<FENSABEX_FREE_SkippedRow> _skipped = new();
        private readonly FENSABEX_FREE_Session _session;

        public IReadOnlyList<FENSABEX_FREE_SkippedRow> SkippedRows => _skipped;

        public FENSABEX_FREE_OptionDialog(FENSABEX_FREE_Session session)
        {
            _session = session;
            try
            {
                Title = "옵션";
                Padding = new Padding(12);
                Resizable = false;
                Topmost = true;
                BackgroundColor = FENSABEX_FREE_DesignTokens.DialogBg;
                Result = false;
                BuildContent();
            }
            catch (Exception ex)
            {
                FENSABEX_FREE_Config.Error("옵션 창 오류", ex.Message);
                Close(false);
            }
        }

        private void BuildContent()
        {
            var layout = new DynamicLayout
            {
                Spacing = new Size(6, 6),
                Padding = new Padding(2),
            };

            var header = new Label
            {
                Text = "버튼 레이블 설정",
                TextColor = FENSABEX_FREE_DesignTokens.TextColor,
                TextAlignment = TextAlignment.Center,
                Font = Eto.Drawing.Fonts.Sans(10.0f, FontStyle.Bold),
            };
            var hint = new Label
            {
                Text = "각 버튼의 표시 레이블을 수정한 뒤 적용을 누르세요.",
                TextColor = FENSABEX_FREE_DesignTokens.TextColor,
                TextAlignment = TextAlignment.Center,
            };
            layout.AddRow(header);
            layout.AddRow(hint);
            layout.AddSpace();

            foreach (var cat in FENSABEX_FREE_Categories.All)
            {
                var labelControl = new Label
                {
                    Text = cat.Label + ":",
                    TextColor = FENSABEX_FREE_DesignTokens.TextColor,
                    VerticalAlignment = VerticalAlignment.Center,
                    Width = LabelWidth,
                };

                var currentLabel = FENSABEX_FREE_AliasService.FindLabel(cat.Macro, cat.FullName);
                var tb = new TextBox
                {
                    Text = currentLabel ?? string.Empty,
                    Width = TextBoxWidth,
                };
                _textBoxes[cat.FullName] = tb;

                var row = new StackLayout
                {
                    Orientation = Orientation.Horizontal,
                    Spacing = 6,
                    VerticalContentAlignment = VerticalAlignment.Center,
                    Items =
                    {
                        labelControl,
                        tb,
                    },
                };
                layout.AddRow(row);
            }

            layout.AddSpace();

            var applyButton = new Button
            {
                Text = "적용",
                Size = new Size(52, 30),
            };
            applyButton.Click += (s, e) => OnApply();

            var cancelButton = new Button
            {
                Text = "취소",
                Size = new Size(52, 30),
            };
            cancelButton.Click += OnCancel;
            AbortButton = cancelButton;

            var buttonStrip = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing = 17,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                Items =
                {
                    applyButton,
                    cancelButton,
                },
            };
            layout.AddSpace();
            layout.AddCentered(buttonStrip);

            Content = layout;
        }

        private void OnApply()
        {
            try
            {
                var appliedCount = 0;
                var removedCount = 0;
                var skippedCount = 0;
                foreach (var cat in FENSABEX_FREE_Categories.All)
                {
                    if (!_textBoxes.TryGetValue(cat.FullName, out var tb)) continue;
                    var attemptedLabel = (tb.Text ?? string.Empty).Trim();
                    var result = FENSABEX_FREE_AliasService.ApplyRow(cat.Macro, attemptedLabel, cat.FullName);
                    switch (result.Outcome)
                    {
                        case FENSABEX_FREE_ApplyOutcome.Registered:
                            appliedCount++;
                            break;
                        case FENSABEX_FREE_ApplyOutcome.Removed:
                            removedCount++;
                            break;
                        case FENSABEX_FREE_ApplyOutcome.Skipped_Conflict:
                            skippedCount++;
                            _skipped.Add(new FENSABEX_FREE_SkippedRow
                            {
                                FullName = cat.FullName,
                                AttemptedLabel = attemptedLabel,
                                ExistingMacro = result.ExistingMacro,
                            });
                            break;
                    }
                }
                Close(true);
            }
            catch (Exception ex)
            {
                FENSABEX_FREE_Config.Error("적용 버튼 오류", ex.Message);
            }
        }

        private void OnCancel(object sender, EventArgs e)
        {
            try
            {
                Close(false);
            }
            catch (Exception ex)
            {
                FENSABEX_FREE_Config.Error("취소 버튼 오류", ex.Message);
                Close(false);
            }
        }

        public class FENSABEX_FREE_SkippedRow
        {
            public string FullName { get; set; }
            public string AttemptedLabel { get; set; }
            public string ExistingMacro { get; set; }
        }
    }
}
