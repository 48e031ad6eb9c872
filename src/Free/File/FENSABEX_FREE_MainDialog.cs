/*
 * Shows the main menu with one button per entry of FENSABEX_FREE_Categories.All plus reset, option
 * and cancel buttons. It returns a FENSABEX_FREE_MainResult naming the chosen category, if any.
 * Category buttons close the dialog at once, while reset and option work in place and then refresh
 * the shared FENSABEX_FREE_Session so its cached labels match the current aliases. The result is
 * preset to Cancel, and each close on an error path also uses Cancel, so the caller gets either a
 * category name or Cancel.
 */
using System;
using Eto.Drawing;
using Eto.Forms;
using Rhino.UI;

namespace VELBEREX
{
    /// <summary>
    /// Value the dialog passes back; SelectedCategoryFullName is set only for OpenCategory.
    /// </summary>
    public class FENSABEX_FREE_MainResult
    {
        public FENSABEX_FREE_MainAction Action;
        public string SelectedCategoryFullName;

        public static FENSABEX_FREE_MainResult MakeCancel() =>
            new() { Action = FENSABEX_FREE_MainAction.Cancel };

        public static FENSABEX_FREE_MainResult MakeCategory(string fullName) =>
            new() { Action = FENSABEX_FREE_MainAction.OpenCategory, SelectedCategoryFullName = fullName };
    }

    /// <summary>
    /// Main menu dialog. Shows one button per category plus reset, option and
    /// cancel buttons.
    /// </summary>
    public class FENSABEX_FREE_MainDialog : Dialog<FENSABEX_FREE_MainResult>
    {
        /// <summary>
        /// Offset from the top-left corner of Rhino's main window, or an absolute screen position
        /// when that window is unavailable.
        /// </summary>
        private const int DialogOffsetX = 90;
        private const int DialogOffsetY = 210;
        private const int CategoryButtonWidth = 160;
        private const int CategoryButtonHeight = 36;
        private const int BottomButtonHeight = 32;

        private readonly FENSABEX_FREE_Session _session;

        public FENSABEX_FREE_MainDialog()
        {
            _session = FENSABEX_FREE_Session.Instance;
            // Refreshed before the content is built so the session reflects aliases changed since
            // its last use.
            _session.Refresh();
            try
            {
                Title = "집캐드 Free";
                Padding = new Padding(12);
                Resizable = false;
                BackgroundColor = FENSABEX_FREE_DesignTokens.DialogBg;
                Location = GetLocation();
                // Preset so that closing by the title bar, without any button, still returns a
                // Cancel result rather than null.
                Result = FENSABEX_FREE_MainResult.MakeCancel();
                BuildContent();
            }
            catch (Exception ex)
            {
                FENSABEX_FREE_Config.Error("메인 창 초기화 오류", ex.Message);
                Close(FENSABEX_FREE_MainResult.MakeCancel());
            }
        }

        private static Point GetLocation()
        {
            try
            {
                var main = RhinoEtoApp.MainWindow;
                // Without a main window the offsets are used as absolute coordinates, giving (90,
                // 210).
                if (main == null) return new Point(DialogOffsetX, DialogOffsetY);
                var mainLoc = main.Location;
                return new Point(mainLoc.X + DialogOffsetX, mainLoc.Y + DialogOffsetY);
            }
            catch (Exception ex)
            {
                FENSABEX_FREE_Config.Error("창 위치 계산 오류", ex.Message);
                return new Point(DialogOffsetX, DialogOffsetY);
            }
        }

        private void BuildContent()
        {
            var layout = new DynamicLayout
            {
                Spacing = new Size(6, 6),
                Padding = new Padding(2),
            };

            foreach (var cat in FENSABEX_FREE_Categories.All)
            {
                // Copied into a local so each click handler keeps its own category name.
                var fullName = cat.FullName;
                var btn = new Button
                {
                    Text = cat.Label,
                    Size = new Size(CategoryButtonWidth, CategoryButtonHeight),
                };
                btn.Click += (s, e) =>
                {
                    try
                    {
                        Close(FENSABEX_FREE_MainResult.MakeCategory(fullName));
                    }
                    catch (Exception ex)
                    {
                        FENSABEX_FREE_Config.Error("카테고리 버튼 클릭 오류", ex.Message);
                        Close(FENSABEX_FREE_MainResult.MakeCancel());
                    }
                };
                layout.AddRow(btn);
            }

            // Adding null inserts an empty, stretchable cell that separates the category buttons
            // from the bottom row.
            layout.Add(null); // spacer before bottom row

            var initButton = new Button
            {
                Text = "기본설정",
                Size = new Size(CategoryButtonWidth, BottomButtonHeight),
            };
            initButton.Click += (s, e) => OnInit();

            var optionButton = new Button
            {
                Text = "옵션",
                Size = new Size(CategoryButtonWidth, BottomButtonHeight),
            };
            optionButton.Click += OnOptionClick;

            var cancelButton = new Button
            {
                Text = "취소",
                Size = new Size(CategoryButtonWidth, BottomButtonHeight),
            };
            cancelButton.Click += OnCancel;
            // Esc triggers the cancel button, which closes the dialog with a Cancel result.
            AbortButton = cancelButton;

            layout.AddRow(initButton);
            layout.AddRow(optionButton);
            layout.AddRow(cancelButton);

            Content = layout;
        }

        private void OnInit()
        {
            try
            {
                if (MessageBox.Show(this, "기본값으로 되돌리기 하시겠습니까?",
                        "집캐드 Free", MessageBoxButtons.OKCancel, MessageBoxType.Warning) != DialogResult.Ok)
                {
                    return;
                }

                // The returned count is shown both in the log and in the message box.
                var removed = FENSABEX_FREE_AliasService.WipeAllFensabexAliases();
                FENSABEX_FREE_Config.Alias($"사용자 *.FENSABEX_* 별칭 {removed}개 삭제됨.");
                MessageBox.Show(this,
                    $"{removed}개의 사용자 *.FENSABEX_* 별칭을 삭제했습니다.",
                    "집캐드 Free",
                    MessageBoxButtons.OK,
                    MessageBoxType.Information);
                // After the aliases are removed, any category left without a label falls back to
                // its recommended label on this refresh.
                _session.Refresh();
            }
            catch (Exception ex)
            {
                FENSABEX_FREE_Config.Error("초기화 오류", ex.Message);
            }
        }

        private void OnOption()
        {
            try
            {
                // The using declaration disposes the option dialog after it closes; the dialog
                // receives the shared session.
                using var optionDialog = new FENSABEX_FREE_OptionDialog(_session);
                if (optionDialog.ShowModal(this))
                {
                    // Refreshed only when the option dialog returns true, so a cancel leaves the
                    // cached labels as they were.
                    _session.Refresh();
                    var skipped = optionDialog.SkippedRows;
                    if (skipped != null && skipped.Count > 0)
                    {
                        FENSABEX_FREE_Config.Alias($"{skipped.Count}개 라벨 충돌로 건너뛰었습니다.");
                        foreach (var row in skipped)
                        {
                            // Writes one command-line row per skipped category, giving the
                            // attempted label and the existing macro it clashes with; PadRight(12)
                            // lines up the category names.
                            Rhino.RhinoApp.WriteLine(
                                $"FENSABEX_FREE: [candidate] {row.FullName.PadRight(12)}·{row.AttemptedLabel}은(는) 사용자 커맨드 ({row.ExistingMacro})와 충돌합니다.");
                        }
                        FENSABEX_FREE_Config.Hint("기본설정으로 되돌리면 사용자 커맨드 레이블이 초기화됩니다.");
                    }
                }
            }
            catch (Exception ex)
            {
                FENSABEX_FREE_Config.Error("옵션 열기 오류", ex.Message);
            }
        }

        private void OnOptionClick(object sender, EventArgs e)
        {
            try
            {
                // OnOption already catches its own errors, and this wrapper logs anything that
                // still escapes it under a separate message.
                OnOption();
            }
            catch (Exception ex)
            {
                FENSABEX_FREE_Config.Error("옵션 버튼 오류", ex.Message);
            }
        }

        private void OnCancel(object sender, EventArgs e)
        {
            try
            {
                Close(FENSABEX_FREE_MainResult.MakeCancel());
            }
            catch (Exception ex)
            {
                FENSABEX_FREE_Config.Error("취소 버튼 오류", ex.Message);
                // If the first Close throws, a second attempt is made with the same Cancel result.
                Close(FENSABEX_FREE_MainResult.MakeCancel());
            }
        }
    }
}
