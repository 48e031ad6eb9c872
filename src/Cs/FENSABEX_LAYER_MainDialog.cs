/*
 * Shows a fixed-size modal Eto dialog whose result names either a chosen command or a cancel. The
 * constructor refreshes the shared session, places the dialog relative to the Rhino main window,
 * presets a cancel result and builds a six-by-two grid of cells from FENSABEX_LAYER_Commands.All
 * above an Option and a Cancel button. Clicking a cell that is not pending closes the dialog with
 * a child result carrying that command's FullName. Option opens FENSABEX_LAYER_OptionDialog
 * modally; on a true result it refreshes the session, redraws, and reports any skipped rows.
 * Exceptions are caught at each step and sent to FENSABEX_LAYER_Log.Error.
 */
using System;
using Eto.Drawing;
using Eto.Forms;
using Rhino.UI;

namespace VELBEREX
{
    public class FENSABEX_LAYER_MainDialog : Dialog<FENSABEX_LAYER_MainResult>
    {
        /// <summary>
        /// Pixel offsets from the main window's top-left corner: with the main window at (100, 50)
        /// the dialog opens at (190, 260).
        /// </summary>
        private const int kOffsetRightPx = 90;
        private const int kOffsetBelowPx = 210;

        /// <summary>
        /// Shared session singleton, refreshed once on construction and again after the option
        /// dialog returns true.
        /// </summary>
        private readonly FENSABEX_LAYER_Session m_session;

        public FENSABEX_LAYER_MainDialog()
        {
            m_session = FENSABEX_LAYER_Session.Instance;
            m_session.Refresh();

            try
            {
                Title = ql.sc.MU();
                Padding = new Padding(6);
                Resizable = false;
                BackgroundColor = FENSABEX_LAYER_DesignTokens.DialogBg;

                Location = ComputeLocation();
                // The cancel result is set before BuildUi, so the dialog returns cancel when it is
                // closed without a cell click or after the UI fails to build.
                Result = FENSABEX_LAYER_MainResult.MakeCancel();
                BuildUi();
            }
            catch (Exception ex)
            {
                FENSABEX_LAYER_Log.Error(ql.sc.bO(), ex.Message);
                // A failure during setup closes the dialog at once with a cancel result.
                Close(FENSABEX_LAYER_MainResult.MakeCancel());
            }
        }

        /// <summary>
        /// Falls back to the bare offsets, taken as screen coordinates, when there is no main
        /// window or reading its location throws.
        /// </summary>
        private static Point ComputeLocation()
        {
            try
            {
                var parent = RhinoEtoApp.MainWindow;
                if (parent == null)
                {
                    return new Point(kOffsetRightPx, kOffsetBelowPx);
                }
                var origin = parent.Location;
                return new Point(origin.X + kOffsetRightPx, origin.Y + kOffsetBelowPx);
            }
            catch (Exception ex)
            {
                FENSABEX_LAYER_Log.Error(ql.sc.NQ(), ex.Message);
                return new Point(kOffsetRightPx, kOffsetBelowPx);
            }
        }

        private void BuildUi()
        {
            try
            {
                var grid = new TableLayout
                {
                    Spacing = new Size(4, 3),
                    Padding = new Padding(0)
                };

                // idx walks the grid row by row, left to right, so row 2, column 1 takes command
                // 5. The loops read commands 0 to 11. With fewer entries the indexing throws and
                // the catch logs it, leaving Content unset.
                int idx = 0;
                for (int row = 0; row < 6; row++)
                {
                    var tr = new TableRow();
                    for (int col = 0; col < 2; col++)
                    {
                        var cmd = FENSABEX_LAYER_Commands.All[idx++];
                        var cell = new FENSABEX_LAYER_Cell(cmd);
                        WireCell(cell, cmd);
                        // Passing false keeps each cell at its own size instead of stretching to
                        // fill.
                        tr.Cells.Add(new TableCell(cell, false));
                    }
                    grid.Rows.Add(tr);
                }

                var btnOption = new Button { Text = ql.sc.bP(), Size = new Size(52, 30) };
                btnOption.Click += OnOptionClick;

                var btnCancel = new Button { Text = ql.sc.n(), Size = new Size(52, 30) };
                btnCancel.Click += OnCancelClick;

                var buttonRow = new TableLayout
                {
                    Spacing = new Size(17, 0),
                    Padding = new Padding(0, 6, 0, 0)
                };
                // The empty scaling cells on both sides take the spare width, which centres the
                // two buttons.
                buttonRow.Rows.Add(new TableRow(
                    new TableCell(null, true),
                    new TableCell(btnOption, false),
                    new TableCell(btnCancel, false),
                    new TableCell(null, true)));

                var root = new DynamicLayout { Spacing = new Size(6, 6) };
                root.Add(grid);
                root.Add(buttonRow);

                Content = root;
            }
            catch (Exception ex)
            {
                FENSABEX_LAYER_Log.Error(ql.sc.Nq(), ex.Message);
            }
        }

        private void WireCell(FENSABEX_LAYER_Cell cell, FENSABEX_LAYER_CommandDef cmd)
        {
            try
            {
                // Pending commands get no Clicked handler, so clicking their cell does nothing and
                // the dialog stays open.
                if (cmd.IsPending)
                {
                    return;
                }
                cell.Clicked += (s, e) =>
                {
                    try
                    {
                        // Closes with a child result built from this command's FullName. The
                        // lambda captures the cmd passed to this call, so each cell reports its
                        // own command.
                        Close(FENSABEX_LAYER_MainResult.MakeChild(cmd.FullName));
                    }
                    catch (Exception ex)
                    {
                        FENSABEX_LAYER_Log.Error(ql.sc.qg() + cmd.Key + ql.sc.qH(), ex.Message);
                    }
                };
            }
            catch (Exception ex)
            {
                FENSABEX_LAYER_Log.Error(ql.sc.NR(), ex.Message);
            }
        }

        private void OpenOptionDialog()
        {
            try
            {
                using (var dlg = new FENSABEX_LAYER_OptionDialog())
                {
                    if (dlg.ShowModal(this))
                    {
                        m_session.Refresh();
                        // Invalidate(true) redraws the dialog and its child controls after the
                        // session refresh.
                        Invalidate(true);

                        var skipped = dlg.SkippedRows;
                        // A null or empty SkippedRows list prints nothing.
                        if (skipped != null && skipped.Count > 0)
                        {
                            // Writes the skipped count first, then one command-line line per row:
                            // FullName padded to ten characters, the label that was tried and the
                            // macro already present, followed by a closing hint.
                            FENSABEX_LAYER_Log.Alias(skipped.Count.ToString() + ql.sc.bQ());
                            foreach (var s in skipped)
                            {
                                Rhino.RhinoApp.WriteLine(ql.sc.bq()
                                    + s.FullName.PadRight(10)
                                    + ql.sc.bR()
                                    + s.AttemptedLabel
                                    + ql.sc.br()
                                    + s.ExistingMacro
                                    + ql.sc.bS());
                            }
                            FENSABEX_LAYER_Log.Hint(ql.sc.bs());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FENSABEX_LAYER_Log.Error(ql.sc.bT(), ex.Message);
            }
        }

        private void OnOptionClick(object sender, EventArgs e)
        {
            // Guards against anything OpenOptionDialog lets through, so a click handler never
            // throws into the UI loop.
            try { OpenOptionDialog(); }
            catch (Exception ex) { FENSABEX_LAYER_Log.Error(ql.sc.Nr(), ex.Message); }
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            try { Close(FENSABEX_LAYER_MainResult.MakeCancel()); }
            catch (Exception ex) { FENSABEX_LAYER_Log.Error(ql.sc.bN(), ex.Message); }
        }
    }
}
