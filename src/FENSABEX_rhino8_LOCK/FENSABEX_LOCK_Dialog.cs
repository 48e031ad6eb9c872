/*
 * Connects Rhino commands to FENSABEX_LOCK_Core's MakeLock, UnlockPartial and UnlockAll, either
 * through a modal dialog or directly. The GUI command builds the dialog for the active document
 * and shows it modally over Rhino's main window. The dialog hides itself while a core call runs.
 * It closes with true when that call returns Success, and otherwise shows itself again. The unlock
 * variant comes from a field that the dialog's radio buttons keep updated. The two single commands
 * call the core directly, and the unlock one first asks for 1 or 2 to pick the variant.
 */
using System;
using Rhino;
using Rhino.Commands;
using Rhino.UI;
using Eto.Drawing;
using Eto.Forms;

namespace VELBEREX
{
    /// <summary>
    /// FENSABEX LOCK 선택 창
    /// </summary>
    public class FENSABEX_LOCK_Dialog : Dialog<bool>
    {
        /// <summary>
        /// Offset of the dialog's top-left corner from the main window's origin, or an absolute
        /// screen point when no main window is available. For example, a main window at (100, 50)
        /// puts the dialog at (190, 260).
        /// </summary>
        private const int OffsetX = 90;
        private const int OffsetY = 210;

        private readonly RhinoDoc _doc;
        /// <summary>
        /// Read only in OnUnlockClicked. It starts as Partial so that it matches the radio button
        /// that is checked first, before the user touches either one.
        /// </summary>
        private FENSABEX_LOCK_UnlockMode _unlockMode;

        /// <summary>
        /// DlgW also sets the button width: DlgW - 20 = 220 fits inside the 10 px padding on each
        /// side.
        /// </summary>
        private const int DlgW = 240;
        private const int DlgH = 240;

        public FENSABEX_LOCK_Dialog(RhinoDoc rdoc)
        {
            _doc = rdoc;
            _unlockMode = FENSABEX_LOCK_UnlockMode.Partial;

            // A failure in any setup step is reported but not rethrown, so the caller still gets a
            // dialog object. That object may lack a custom location or content.
            try
            {
                Title = FENSABEX_LOCK_Config.UI_TITLE;
                ClientSize = new Eto.Drawing.Size(DlgW, DlgH);
                Padding = new Eto.Drawing.Padding(10);
                Topmost = true;
                Resizable = false;
                BackgroundColor = FENSABEX_LOCK_DesignTokens.DialogBg;

                Location = GetScreenPos();

                BuildLayout();
            }
            catch (Exception ex)
            {
                FENSABEX_LOCK_Config.Error("다이얼로그 초기화 실패", ex.Message);
            }
        }

        /// <summary>
        /// Falls back to the raw offsets when MainWindow is null or reading it throws, so a
        /// location is always returned.
        /// </summary>
        private static Eto.Drawing.Point GetScreenPos()
        {
            try
            {
                var mainWindow = RhinoEtoApp.MainWindow;
                if (mainWindow == null)
                    return new Eto.Drawing.Point(OffsetX, OffsetY);

                var origin = mainWindow.Location;
                return new Eto.Drawing.Point(origin.X + OffsetX, origin.Y + OffsetY);
            }
            catch (Exception ex)
            {
                FENSABEX_LOCK_Config.Error("화면 좌표 계산 실패", ex.Message);
                return new Eto.Drawing.Point(OffsetX, OffsetY);
            }
        }

        private void BuildLayout()
        {
            // 버튼 정의
            var lockButton = new Button
            {
                Text = FENSABEX_LOCK_Config.UI_SELECT_LOCK,
                Size = new Eto.Drawing.Size(DlgW - 20, 40),
                BackgroundColor = FENSABEX_LOCK_DesignTokens.BtnWhite,
                TextColor = FENSABEX_LOCK_DesignTokens.TextColor
            };
            // Lambdas discard the sender and event arguments; all state the handlers need is in
            // instance fields.
            lockButton.Click += (s, e) => OnLockClicked();

            var unlockButton = new Button
            {
                Text = FENSABEX_LOCK_Config.UI_SELECT_UNLOCK,
                Size = new Eto.Drawing.Size(DlgW - 20, 40),
                BackgroundColor = FENSABEX_LOCK_DesignTokens.BtnWhite,
                TextColor = FENSABEX_LOCK_DesignTokens.TextColor
            };
            unlockButton.Click += (s, e) => OnUnlockClicked();

            // 라디오버튼 정의
            var unlockModeLabel = new Eto.Forms.Label { Text = FENSABEX_LOCK_Config.UI_UNLOCK_MODE, TextColor = FENSABEX_LOCK_DesignTokens.TextColor };

            var unlockPartialRadio = new RadioButton { Text = FENSABEX_LOCK_Config.UI_UNLOCK_PARTIAL, Checked = true };
            // Passing the first radio button as the controller puts both in one group, so checking
            // one unchecks the other.
            var unlockAllRadio = new RadioButton(unlockPartialRadio) { Text = FENSABEX_LOCK_Config.UI_UNLOCK_ALL };

            unlockPartialRadio.TextColor = FENSABEX_LOCK_DesignTokens.TextColor;
            unlockAllRadio.TextColor = FENSABEX_LOCK_DesignTokens.TextColor;

            // CheckedChanged also fires on the button that becomes unchecked. The Checked guard
            // stops that event from overwriting the mode the other button just set.
            unlockPartialRadio.CheckedChanged += (s, e) => { if (unlockPartialRadio.Checked) _unlockMode = FENSABEX_LOCK_UnlockMode.Partial; };
            unlockAllRadio.CheckedChanged += (s, e) => { if (unlockAllRadio.Checked) _unlockMode = FENSABEX_LOCK_UnlockMode.All; };

            var unlockModePanel = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing = 24,
                Items = { unlockPartialRadio, unlockAllRadio }
            };

            var closeButton = new Button { Text = FENSABEX_LOCK_Config.UI_CANCEL, Size = new Eto.Drawing.Size(80, 32) };
            // Close(false) only sets the modal result; RunCommand ignores it either way.
            closeButton.Click += (s, e) => Close(false);

            var outerLayout = new DynamicLayout
            {
                Spacing = new Eto.Drawing.Size(6, 8)
            };
            outerLayout.Add(lockButton);            
            outerLayout.Add(unlockButton);
            // Blank labels act as vertical spacers between the button group and the mode group,
            // and before Cancel.
            outerLayout.Add(new Eto.Forms.Label { Text = FENSABEX_LOCK_Config.UI_SIZE_SPACE });            
            outerLayout.Add(unlockModeLabel);
            outerLayout.Add(unlockModePanel);
            outerLayout.Add(new Eto.Forms.Label { Text = FENSABEX_LOCK_Config.UI_SIZE_SPACE });
            outerLayout.AddCentered(closeButton);

            Content = outerLayout;

        }

        private void OnLockClicked()
        {
            try
            {
                // The dialog is hidden during the core call and made visible again on a
                // non-Success result or an exception. This keeps it open for another try, while
                // Success closes it with true.
                Visible = false;
                if (FENSABEX_LOCK_Core.MakeLock(_doc) == Rhino.Commands.Result.Success)
                    Close(true);
                else
                    Visible = true;
            }
            catch (Exception ex)
            {
                FENSABEX_LOCK_Config.Error("선택 락업 실패", ex.Message);
                Visible = true;
            }
        }

        private void OnUnlockClicked()
        {
            try
            {
                Visible = false;
                // The mode captured from the radio buttons picks the core call. Any value other
                // than Partial falls to UnlockAll.
                Result result = (_unlockMode == FENSABEX_LOCK_UnlockMode.Partial)
                    ? FENSABEX_LOCK_Core.UnlockPartial(_doc)
                    : FENSABEX_LOCK_Core.UnlockAll(_doc);
                if (result == Rhino.Commands.Result.Success)
                    Close(true);
                else
                    Visible = true;
            }
            catch (Exception ex)
            {
                FENSABEX_LOCK_Config.Error("노출 처리 실패", ex.Message);
                Visible = true;
            }
        }
    }

    /// <summary>
    /// FENSABEX_LOCK: 통합 인터페이스 (GUI 버전)
    /// </summary>
    public class FENSABEX_LOCK_Cmd : Rhino.Commands.Command
    {
        public override string EnglishName
        {
            get { return FENSABEX_LOCK_Config.GUI_NAME; }
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                // The using block disposes the dialog once ShowModal returns.
                using (FENSABEX_LOCK_Dialog dialog = new FENSABEX_LOCK_Dialog(doc))
                {
                    dialog.ShowModal(RhinoEtoApp.MainWindow);
                }

                // Returns Success even when the dialog was cancelled or no core call succeeded,
                // because the dialog's bool result is not checked.
                return Result.Success;
            }
            catch (Exception ex)
            {
                FENSABEX_LOCK_Config.Error(FENSABEX_LOCK_Config.GUI_NAME, ex.Message);
                // Only the GUI command adds this hint after the error message; the single commands
                // report the error and mark the document only.
                FENSABEX_LOCK_Config.Hint(FENSABEX_LOCK_Config.ERROR_HINT_INVALID_INPUT);
                FENSABEX_LOCK_Config.MarkError(doc, ex);
                return Result.Failure;
            }
        }
    }

    /// <summary>
    /// FENSABEX_MAKE_LOCK: single command (선택 락업)
    /// </summary>
    public class FENSABEX_MAKE_LOCK_Cmd : Rhino.Commands.Command
    {
        public override string EnglishName
        {
            get { return FENSABEX_LOCK_Config.GUI_MAKE_LOCK; }
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                // The core's Result is passed straight back to Rhino, so Cancel or Failure from
                // MakeLock reaches the command history unchanged.
                return FENSABEX_LOCK_Core.MakeLock(doc);
            }
            catch (Exception ex)
            {
                FENSABEX_LOCK_Config.Error(FENSABEX_LOCK_Config.GUI_MAKE_LOCK, ex.Message);
                FENSABEX_LOCK_Config.MarkError(doc, ex);
                return Result.Failure;
            }
        }
    }

    /// <summary>
    /// FENSABEX_UNLOCK: single command (노출 처리)
    /// </summary>
    public class FENSABEX_UNLOCK_Cmd : Rhino.Commands.Command
    {
        public override string EnglishName
        {
            get { return FENSABEX_LOCK_Config.GUI_UNLOCK; }
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                Rhino.Input.Custom.GetInteger gi = new Rhino.Input.Custom.GetInteger();
                gi.SetCommandPrompt(FENSABEX_LOCK_Config.PROMPT_ISSELECT);
                // The false flags make both limits inclusive, so the getter accepts only 1 or 2.
                gi.SetLowerLimit(1, false);
                gi.SetUpperLimit(2, false);

                // Anything other than a typed number, such as pressing Escape, counts as a cancel
                // and returns Result.Cancel.
                if (gi.Get() != Rhino.Input.GetResult.Number)
                {
                    FENSABEX_LOCK_Config.Info(FENSABEX_LOCK_Config.MSG_CANCELLED);
                    return Result.Cancel;
                }

                int mode_type = gi.Number();
                // 1 maps to UnlockPartial and 2 to UnlockAll, the same pair the dialog's Partial
                // and All radio buttons choose between.
                switch (mode_type)
                {
                    case 1:  // 단면 노출
                        return FENSABEX_LOCK_Core.UnlockPartial(doc);
                    case 2:  // 전체 노출
                        return FENSABEX_LOCK_Core.UnlockAll(doc);
                    default:
                        // Reached only if the limits above were bypassed. The bad number is
                        // appended to the ERROR_INTERNAL text; for example, 3 appends "3".
                        FENSABEX_LOCK_Config.Error(FENSABEX_LOCK_Config.GUI_UNLOCK, FENSABEX_LOCK_Config.ERROR_INTERNAL + mode_type.ToString());
                        return Result.Failure;
                }
            }
            catch (Exception ex)
            {
                FENSABEX_LOCK_Config.Error(FENSABEX_LOCK_Config.GUI_UNLOCK, ex.Message);
                FENSABEX_LOCK_Config.MarkError(doc, ex);
                return Result.Failure;
            }
        }
    }
}
