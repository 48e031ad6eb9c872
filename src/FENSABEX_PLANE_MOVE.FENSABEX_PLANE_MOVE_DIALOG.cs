/*
 * Modal Eto dialog that returns one value of F, chosen by which button closes it. Four action
 * buttons sit in a two-by-two grid, and each closes the dialog with its own value. A centred
 * cancel button below them closes it with F.A. Enter presses the paste button and Escape presses
 * cancel.
 */
using Eto.Drawing;
using Eto.Forms;

namespace A
{
    internal enum F { A, a, B, b, C }

    internal class FENSABEX_PLANE_MOVE_Dialog : Dialog<F>
    {
        public FENSABEX_PLANE_MOVE_Dialog()
        {
            Title = "FENSABEX 剖面枕木平移 · garnelia";
            Resizable = false;
            Padding = new Padding(12);
            BackgroundColor = Color.Parse("#16181e");
            // Preset so that closing the window without using any button still yields F.A, the
            // same as cancel.
            Result = F.A;

            var _paste = new Button { Text = "粘贴剖面", Size = new Size(140, 36) };
            var _move = new Button { Text = "平移剖面", Size = new Size(140, 36) };
            var _copy = new Button { Text = "复制剖面", Size = new Size(140, 36) };
            var _rotate = new Button { Text = "旋转剖面", Size = new Size(140, 36) };

            _paste.Click += (s, e) => Close(F.a);
            _move.Click += (s, e) => Close(F.B);
            _copy.Click += (s, e) => Close(F.b);
            _rotate.Click += (s, e) => Close(F.C);

            var _cancel = new Button { Text = "取消", Size = new Size(140, 32) };
            _cancel.Click += (s, e) => Close(F.A);

            DefaultButton = _paste;
            AbortButton = _cancel;

            var grid = new TableLayout
            {
                Spacing = new Size(8, 8),
                Rows =
                {
                    new TableRow(
                        new TableCell((Control)_paste),
                        new TableCell((Control)_move)
                    ),
                    new TableRow(
                        new TableCell((Control)_copy),
                        new TableCell((Control)_rotate)
                    )
                }
            };

            var _bottomBar = new TableLayout
            {
                Rows =
                {
                    new TableRow(
                        new TableCell((Control)null, true),
                        new TableCell((Control)_cancel),
                        new TableCell((Control)null, true)
                    )
                }
            };

            Content = new TableLayout
            {
                Spacing = new Size(0, 8),
                Padding = new Padding(0),
                Rows =
                {
                    new TableRow((Control)new Label { Text = "请选择剖面操作" }),
                    new TableRow((Control)grid),
                    new TableRow((Control)new Panel { Height = 6 }),
                    new TableRow((Control)_bottomBar)
                }
            };
        }
    }
}
