/*
 * Modal dialog with two actions. One calls FENSABEX_INVISIBLE_Core.MakeInvisible. The other calls
 * VisiblePartial or VisibleAll, depending on the radio buttons. Both handlers hide the dialog
 * while the core call runs. They close it with true only when that call returns Success; otherwise
 * the dialog is shown again so the user can retry. The radio buttons write the shared unhideMode
 * field, which the show handler reads each time it is clicked. The Close button ends the dialog
 * with false.
 */
using System;
using Eto.Drawing;
using Eto.Forms;
using Rhino;
using Rhino.UI;

namespace VELBEREX
{
    public class FENSABEX_INVISIBLE_Dialog : Dialog<bool>
    {
        /// <summary>
        /// Offset in pixels from the main window's top-left corner to the dialog's top-left corner;
        /// it is also used as an absolute position when no main window is available.
        /// </summary>
        private const int OffsetX = 90;
        private const int OffsetY = 210;

        private readonly RhinoDoc    rdoc;
        /// <summary>
        /// Read by the show-hidden handler on each click and written only by the radio button
        /// handlers, so its starting value must match the radio button that starts checked.
        /// </summary>
        private FENSABEX_INVISIBLE_UnhideMode     unhideMode;

        public FENSABEX_INVISIBLE_Dialog(RhinoDoc rdoc)
        {
            this.rdoc = rdoc;
            // Partial matches rbPartial being created with Checked = true; if one changes without
            // the other, the first click follows a mode the UI does not show.
            this.unhideMode = FENSABEX_INVISIBLE_UnhideMode.Partial;

            // If any setup step throws, the error is reported and the constructor still returns,
            // so the caller can get a dialog with only part of its layout built.
            try
            {
                Title          = ql.sc.Ib();
                ClientSize = new Eto.Drawing.Size(240, 240);
                Padding        = new Padding(10);
                Topmost        = true;
                Resizable      = false;
                BackgroundColor = FENSABEX_INVISIBLE_DesignTokens.DialogBg;

                // 套用相對主視窗的偏移
                Location = GetOffsetLocation();

                BuildLayout();
            }
            catch (Exception e)
            {
                FENSABEX_INVISIBLE_Config.Error(ql.sc.hL(), e.Message);
            }
        }

        // 計算並回傳相對於主視窗偏移後的座標
        private static Eto.Drawing.Point GetOffsetLocation()
        {
            // Adds the offsets to the main window's location, for example a window at (100, 50)
            // gives (190, 260). With no main window, or if reading it throws, the result is (90,
            // 210) in screen coordinates.
            try
            {
                var main = Rhino.UI.RhinoEtoApp.MainWindow;
                if (main == null)
                    return new Eto.Drawing.Point(OffsetX, OffsetY);

                var loc = main.Location;
                return new Eto.Drawing.Point(loc.X + OffsetX, loc.Y + OffsetY);
            }
            catch (Exception gex)
            {
                FENSABEX_INVISIBLE_Config.Error(ql.sc.hl(), gex.Message);
                return new Eto.Drawing.Point(OffsetX, OffsetY);
            }
        }

        private void BuildLayout()
        {
            // 設定隱藏模式按鈕
            var btnMakeInvisible = new Button
            {
                Text            = ql.sc.IC(),
                Size            = new Eto.Drawing.Size(220, 40),
                BackgroundColor = FENSABEX_INVISIBLE_DesignTokens.BtnWhite,
                TextColor       = FENSABEX_INVISIBLE_DesignTokens.TextColor
            };
            // The dialog is hidden before MakeInvisible runs so it does not cover the viewport.
            // Every path out of this handler either closes the dialog or makes it visible again,
            // including the exception path.
            btnMakeInvisible.Click += (s, e) =>
            {
                try
                {
                    // 對話框暫時隱藏，避免遮擋操作
                    this.Visible = false;

                    Rhino.Commands.Result invResult =
                        FENSABEX_INVISIBLE_Core.MakeInvisible(rdoc);

                    // Any result other than Success, such as Cancel or Failure, leaves the dialog
                    // open rather than closing it with false.
                    if (invResult == Rhino.Commands.Result.Success)
                    {
                        Close(true);
                    }
                    else
                    {
                        // Cancel 或其他結果：還原對話框給使用者重試
                        this.Visible = true;
                    }
                }
                catch (Exception ex)
                {
                    FENSABEX_INVISIBLE_Config.Error(ql.sc.Id(), ex.Message);
                    this.Visible = true;
                }
            };

            // 顯示隱藏按鈕
            var btnShowHidden = new Button
            {
                Text            = ql.sc.Ic(),
                Size            = new Eto.Drawing.Size(220, 40),
                BackgroundColor = FENSABEX_INVISIBLE_DesignTokens.BtnWhite,
                TextColor       = FENSABEX_INVISIBLE_DesignTokens.TextColor
            };
            btnShowHidden.Click += (s, e) =>
            {
                try
                {
                    // 對話框暫時隱藏，避免遮擋操作
                    this.Visible = false;

                    // The mode is read at click time, so switching the radio buttons between
                    // clicks takes effect without rebuilding the dialog.
                    Rhino.Commands.Result visResult = (unhideMode == FENSABEX_INVISIBLE_UnhideMode.Partial)
                        ? FENSABEX_INVISIBLE_Core.VisiblePartial(rdoc)
                        : FENSABEX_INVISIBLE_Core.VisibleAll(rdoc);

                    if (visResult == Rhino.Commands.Result.Success)
                    {
                        Close(true);
                    }
                    else
                    {
                        // Cancel 或其他結果：還原對話框給使用者重試
                        this.Visible = true;
                    }
                }
                catch (Exception ex)
                {
                    FENSABEX_INVISIBLE_Config.Error(ql.sc.IE(), ex.Message);
                    this.Visible = true;
                }
            };

            // 模式 Label
            var labelMode = new Label
            {
                Text      = ql.sc.ID(),
                TextColor = FENSABEX_INVISIBLE_DesignTokens.TextColor
            };

            // 顯示模式選項
            var rbPartial = new RadioButton
            {
                Text    = ql.sc.hn(),
                Checked = true
            };
            // Passing rbPartial as the controller puts both buttons in one group, so checking one
            // unchecks the other.
            var rbAll = new RadioButton(rbPartial)
            {
                Text = ql.sc.cJ()
            };
            rbPartial.TextColor = FENSABEX_INVISIBLE_DesignTokens.TextColor;
            rbAll.TextColor     = FENSABEX_INVISIBLE_DesignTokens.TextColor;
            // CheckedChanged fires on both the button being checked and the button being
            // unchecked, so each handler acts only for the button that became checked. This keeps
            // unhideMode from being overwritten by the button that was just cleared.
            rbPartial.CheckedChanged += (s, e) =>
            {
                if (rbPartial.Checked) unhideMode = FENSABEX_INVISIBLE_UnhideMode.Partial;
            };
            rbAll.CheckedChanged += (s, e) =>
            {
                if (rbAll.Checked) unhideMode = FENSABEX_INVISIBLE_UnhideMode.All;
            };

            var stackVisible = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing     = 24,
                Items       = { rbPartial, rbAll }
            };

            // 關閉按鈕
            var btnClose = new Button
            {
                Text            = ql.sc.n(),
                Size            = new Eto.Drawing.Size(80, 32)
            };
            // Closing with false does no document work; only the two action handlers can close
            // with true.
            btnClose.Click += (s, e) => Close(false);

            // 主排版
            var mainLayout = new DynamicLayout
            {
                Spacing = new Eto.Drawing.Size(6, 8)
            };
            mainLayout.Add(btnMakeInvisible);
            mainLayout.Add(btnShowHidden);
            mainLayout.Add(new Label { Text = ql.sc.EN() });
            mainLayout.Add(labelMode);
            mainLayout.Add(stackVisible);
            mainLayout.Add(new Label { Text = ql.sc.EN() });
            mainLayout.AddCentered(btnClose);

            // Rows appear in the order they were added: the two action buttons, a spacer label,
            // the mode label, the radio row, another spacer label, and the centred Close button.
            Content = mainLayout;
        }
    }
}
