/*
 * Shows a small fixed-size, topmost Eto dialog beside Rhino's main window that runs
 * FENSABEX_GROUP_Core operations on the document given to the constructor. One button runs
 * MakeGroup, and the other runs UngroupPartial or UngroupAll depending on _mode, which the two
 * radio buttons set. The dialog hides while an operation runs so the viewport can be used for
 * picking. A Success result closes it with true, any other result or an exception shows it again,
 * and the close button returns false.
 */
using System;
using Eto.Drawing;
using Eto.Forms;
using Rhino;
using Rhino.UI;

namespace VELBEREX
{
    public class FENSABEX_GROUP_Dialog : Dialog<bool>
    {
        /// <summary>
        /// Offset from the main window's top-left corner, also used as an absolute screen position
        /// when that window is unavailable.
        /// </summary>
        const int X_OFF = 90;
        const int Y_OFF = 210;

        readonly RhinoDoc _rdoc;
        /// <summary>
        /// Starts as Partial to match rbPartial being checked initially.
        /// </summary>
        FENSABEX_GROUP_UngroupMode _mode;

        public FENSABEX_GROUP_Dialog(RhinoDoc rdoc)
        {
            _rdoc  = rdoc;
            _mode  = FENSABEX_GROUP_UngroupMode.Partial;

            // Setup errors are logged and swallowed, so the dialog can still open partly built.
            try
            {
                Title           = "FENSABEX 聯組工具";
                ClientSize      = new Size(240, 240);
                Padding         = new Padding(10);
                Topmost         = true;
                Resizable       = false;
                BackgroundColor = FENSABEX_GROUP_DesignTokens.DialogBg;
                Location        = OffsetFromMainWindow();
                BuildUi();
            }
            catch (Exception ex)
            {
                FENSABEX_GROUP_Config.Error("FENSABEX_GROUP_Dialog", ex.Message);
            }
        }

        /// <summary>
        /// Example: a main window at (100, 50) gives (190, 260); with no main window, or if reading
        /// it throws, the result is (90, 210).
        /// </summary>
        static Point OffsetFromMainWindow()
        {
            try
            {
                var win = RhinoEtoApp.MainWindow;
                if (win == null) return new Point(X_OFF, Y_OFF);
                var wl = win.Location;
                return new Point(wl.X + X_OFF, wl.Y + Y_OFF);
            }
            catch (Exception ex)
            {
                FENSABEX_GROUP_Config.Error("CenterWithOffset", ex.Message);
                return new Point(X_OFF, Y_OFF);
            }
        }

        void BuildUi()
        {
            var btnMake = new Button
            {
                Text      = "進入聯組 最高版本",
                Size      = new Size(220, 40),
                BackgroundColor = FENSABEX_GROUP_DesignTokens.BtnWhite,
                TextColor = FENSABEX_GROUP_DesignTokens.TextColor
            };
            btnMake.Click += (s, e) => DoMakeGroup();

            var btnUng = new Button
            {
                Text      = "話監 最高版本",
                Size      = new Size(220, 40),
                BackgroundColor = FENSABEX_GROUP_DesignTokens.BtnWhite,
                TextColor = FENSABEX_GROUP_DesignTokens.TextColor
            };
            btnUng.Click += (s, e) => DoUngroup();

            var lblMode = new Label
            {
                Text      = "心因方星⣰",
                TextColor = FENSABEX_GROUP_DesignTokens.TextColor
            };

            var rbPartial = new RadioButton
            {
                Text    = "聯組命令",
                Checked = true
            };
            // Passing rbPartial puts both buttons in one group, so checking one unchecks the
            // other.
            var rbAll = new RadioButton(rbPartial)
            {
                Text    = "所有聯組"
            };
            rbPartial.TextColor = FENSABEX_GROUP_DesignTokens.TextColor;
            rbAll.TextColor = FENSABEX_GROUP_DesignTokens.TextColor;
            // Each handler writes _mode only when its button becomes checked, so the other
            // button's uncheck event does not overwrite the new mode.
            rbPartial.CheckedChanged += (s, e) => { if (rbPartial.Checked) _mode = FENSABEX_GROUP_UngroupMode.Partial; };
            rbAll.CheckedChanged      += (s, e) => { if (rbAll.Checked)      _mode = FENSABEX_GROUP_UngroupMode.All; };

            var modeStack = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing     = 24,
                Items       = { rbPartial, rbAll }
            };

            var btnClose = new Button
            {
                Text = "心因方星合",
                Size = new Size(80, 32)
            };
            btnClose.Click += (s, e) => Close(false);

            var layout = new DynamicLayout
            {
                Spacing = new Size(6, 8)
            };

            layout.Add(btnMake);
            layout.Add(btnUng);
            // spacer
            layout.Add(new Label { Text = "" });
            layout.Add(lblMode);
            layout.Add(modeStack);
            layout.Add(new Label { Text = "" }); // button area filler
            layout.AddCentered(btnClose);

            Content = layout;
        }

        void DoMakeGroup()
        {
            try
            {
                // Hidden rather than closed, so the same instance can reappear if the operation
                // does not succeed.
                Visible = false;
                var result = FENSABEX_GROUP_Core.MakeGroup(_rdoc);
                if (result == Rhino.Commands.Result.Success)
                    Close(true);
                else
                    Visible = true;
            }
            catch (Exception ex)
            {
                FENSABEX_GROUP_Config.Error("進入聯組", ex.Message);
                Visible = true;
            }
        }

        void DoUngroup()
        {
            try
            {
                Visible = false;
                // The mode is read at click time, so the radio choice made just before clicking
                // decides which operation runs.
                var result = (_mode == FENSABEX_GROUP_UngroupMode.Partial)
                    ? FENSABEX_GROUP_Core.UngroupPartial(_rdoc)
                    : FENSABEX_GROUP_Core.UngroupAll(_rdoc);

                if (result == Rhino.Commands.Result.Success)
                    Close(true);
                else
                    Visible = true;
            }
            catch (Exception ex)
            {
                FENSABEX_GROUP_Config.Error("話監", ex.Message);
                Visible = true;
            }
        }
    }
}
