/*
 * Shows a modal row of four custom-drawn cells and, once one is chosen, runs the script command
 * mapped to it. Each FENSABEX_ADDBL_Cell tracks its own pressed state from mouse events. It raises
 * Clicked only when a press is released inside its bounds. The main dialog subscribes to every
 * cell and closes with that cell's label as its result. RunCommand clears the selection and shows
 * the dialog. It then compares the returned label against the same four ql.sc strings used to
 * build the cells, and passes the matching command string to RhinoApp.RunScript. Cancelling,
 * closing the window or an unmatched label runs no script.
 */
using System;

using Eto.Forms;
using Eto.Drawing;

using Rhino;
using Rhino.Commands;
using Rhino.UI;

namespace VELBEREX
{
    public class FENSABEX_ADDBL_Cell : Drawable
    {
        /// <summary>
        /// Text drawn centered in the cell; it is fixed at construction.
        /// </summary>
        private readonly string label;
        /// <summary>
        /// True between a MouseDown and the following MouseUp or MouseLeave; it picks the inverted
        /// colours in Paint and gates Clicked.
        /// </summary>
        private bool pressed;
        public event EventHandler Clicked;

        /// <summary>
        /// Shared fixed size, 90 by 50; the dialog lays four of these side by side.
        /// </summary>
        public static readonly Size CellSize = new Size(90, 50);

        public FENSABEX_ADDBL_Cell(string label)
        {
            this.label = label;
            Size = CellSize;
            // Every state change calls Invalidate so Paint redraws with the matching colours.
            MouseDown += (s, e) => { pressed = true; Invalidate(); };
            MouseUp += (s, e) =>
            {
                // The flag is captured before clearing it, so the click test still sees the
                // earlier press.
                bool wasPressed = pressed;
                pressed = false;
                Invalidate();
                // Coordinates are relative to the cell, so on the 90-wide cell a release at X = 95
                // is outside and raises no Clicked.
                bool insideRect = e.Location.X >= 0 && e.Location.Y >= 0
                                && e.Location.X < Width && e.Location.Y < Height;
                if (wasPressed && insideRect)
                    Clicked?.Invoke(this, EventArgs.Empty);
            };
            MouseLeave += (s, e) =>
            {
                // Leaving while held cancels the press, so re-entering and releasing raises no
                // Clicked.
                if (pressed) { pressed = false; Invalidate(); }
            };
            Paint += (s, e) =>
            {
                try
                {
                    var g = e.Graphics;
                    // Shrinking by one pixel keeps the right and bottom border lines inside the
                    // control.
                    var rect = new RectangleF(0, 0, Width - 1, Height - 1);
                    Color bg = pressed ? Colors.Black : Colors.White;
                    Color fg = pressed ? Colors.White : Colors.Black;
                    g.FillRectangle(bg, rect);
                    g.DrawRectangle(Colors.Black, rect);
                    var font = Fonts.Sans(11, FontStyle.Bold, FontDecoration.None);
                    var sz = g.MeasureString(font, label);
                    // Centering example: on the 90 by 50 cell, text measuring 40 by 14 starts at x
                    // = 25, y = 18.
                    float x = (Width - sz.Width) / 2f;
                    float y = (Height - sz.Height) / 2f;
                    g.DrawText(font, fg, x, y, label);
                }
                catch (Exception ex)
                {
                    // Drawing errors are written to the command line instead of escaping the paint
                    // handler.
                    FENSABEX_ADDBL_Msg.Error(ql.sc.O(), ex.Message);
                }
            };
        }
    }

    public class FENSABEX_ADDBL_MainResult
    {
        public string ChildLabel;  // 選ばれた部材。null はキャンセル
    }

    public class FENSABEX_ADDBL_MainDialog : Dialog<FENSABEX_ADDBL_MainResult>
    {
        public FENSABEX_ADDBL_MainDialog()
        {
            Title = ql.sc.o();
            Padding = new Padding(6);
            Resizable = false;
            // Initial result with a null label; ShowModal returns this when the window is closed
            // without pressing any button.
            Result = new FENSABEX_ADDBL_MainResult { ChildLabel = null };

            // RunCommand's switch matches the returned label against these same four values, so
            // the two lists must stay in step.
            var children = new[] { ql.sc.P(), ql.sc.p(), ql.sc.Q(), ql.sc.q() };

            var row = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing = 4
            };
            foreach (var ch in children)
            {
                var cell = new FENSABEX_ADDBL_Cell(ch);
                // foreach gives each iteration its own ch, so each cell's handler closes the
                // dialog with that cell's own label.
                cell.Clicked += (s, e) =>
                {
                    Close(new FENSABEX_ADDBL_MainResult { ChildLabel = ch });
                };
                row.Items.Add(cell);
            }

            // Cancel
            var btnCancel = new Button
            {
                Text = ql.sc.n(),
                Size = new Size(60, 28)
            };
            btnCancel.Click += (s, a) => Close(new FENSABEX_ADDBL_MainResult { ChildLabel = null });
            // AbortButton makes the Escape key take the same null-label path as the button.
            AbortButton = btnCancel;

            var cancelRow = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing = 0,
                Padding = new Padding(0, 6, 0, 0),
            };
            // 「隠って」
            cancelRow.Items.Add(new StackLayoutItem(null, expand: true));
            // With an expanding empty item on each side, the button sits centered in its row.
            cancelRow.Items.Add(btnCancel);
            cancelRow.Items.Add(new StackLayoutItem(null, expand: true));

            var vstack = new StackLayout
            {
                Spacing = 6,
                HorizontalContentAlignment = HorizontalAlignment.Stretch
            };
            vstack.Items.Add(row);
            vstack.Items.Add(cancelRow);

            Content = vstack;
        }
    }

    /// <summary>
    /// ScriptRunner style is required for a command that calls RhinoApp.RunScript.
    /// </summary>
    [Rhino.Commands.CommandStyle(Style.ScriptRunner)]
    public class FENSABEX_ADDBL : Rhino.Commands.Command
    {
        public override string EnglishName => ql.sc.R();

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                if (doc is null)
                {
                    FENSABEX_ADDBL_Msg.Hint(ql.sc.r());
                    return Result.Failure;
                }
                // The selection is cleared before the dialog opens, so no earlier selection
                // carries into the script that runs afterwards.
                doc.Objects.UnselectAll();
                var r = new FENSABEX_ADDBL_MainDialog().ShowModal(RhinoEtoApp.MainWindow);
                // A null result or an empty label both count as cancel.
                if (r is null || string.IsNullOrEmpty(r.ChildLabel))
                {
                    FENSABEX_ADDBL_Msg.Info(ql.sc.S());
                    return Result.Cancel;
                }

                FENSABEX_ADDBL_Msg.Info(ql.sc.s() + r.ChildLabel);
                string cmd;
                // Each case guard compares against the same ql.sc value that labelled a cell; the
                // default branch reports any other label and fails.
                switch (r.ChildLabel)
                {
                    case var c when c == ql.sc.P(): cmd = ql.sc.T(); break;
                    case var c when c == ql.sc.p(): cmd = ql.sc.t(); break;
                    case var c when c == ql.sc.Q(): cmd = ql.sc.U(); break;
                    case var c when c == ql.sc.q(): cmd = ql.sc.u(); break;
                    default:
                        FENSABEX_ADDBL_Msg.Hint(ql.sc.V() + r.ChildLabel);
                        return Result.Failure;
                }
                // The mapped command string is prefixed with ql.sc.v() and run without echo.
                RhinoApp.RunScript(ql.sc.v() + cmd, echo: false);
                return Result.Success;
            }
            catch (Exception ex)
            {
                FENSABEX_ADDBL_Msg.Error(ql.sc.R(), ex.Message);
                return Result.Failure;
            }
        }
    }
}
