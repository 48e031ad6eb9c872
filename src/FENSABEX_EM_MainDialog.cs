/*
 * A modal Rhino dialog that shows up to 24 commands as a four-by-six grid of icon buttons with
 * captions and returns a FENSABEX_EM_MainResult. The constructor refreshes the shared session,
 * places the window relative to Rhino's main window and builds the layout. Clicking an active
 * button closes the dialog with a child result keyed by that command's FullName. Cancel closes it
 * with a cancel result. The option button opens an option dialog; if that succeeds, it rewrites
 * the stored captions from the session and reports any skipped rows on the Rhino command line.
 */
using System;
using System.Collections.Generic;
using Eto.Drawing;
using Eto.Forms;
using Rhino.UI;

namespace VELBEREX
{
    /// <summary>概観用モーダル。</summary>
    public class FENSABEX_EM_MainDialog : Dialog<FENSABEX_EM_MainResult>
    {
        /// <summary>
        /// Offset of the dialog from the main window's top-left corner. If there is no main window,
        /// it is used as an absolute screen position.
        /// </summary>
        private const int DialogOffsetX = 90;
        private const int DialogOffsetY = 210;

        private const int DialogPadding = 6;
        private const int GapBetweenButtons = 4;

        /// <summary>
        /// The shared session singleton. It supplies the caption text and is refreshed before the
        /// grid is built, before a command result is returned, and after options are accepted.
        /// </summary>
        private readonly FENSABEX_EM_Session _session;
        /// <summary>
        /// Caption labels keyed by command FullName, so OnOptionClick can retitle them in place
        /// without rebuilding the grid.
        /// </summary>
        private readonly Dictionary<string, Label> _captionLabels =
            new Dictionary<string, Label>();

        public FENSABEX_EM_MainDialog()
        {
            _session = FENSABEX_EM_Session.Instance;
            _session.Refresh();

            // Setup failures are logged rather than thrown, so construction still finishes even if
            // the layout is only partly built.
            try
            {
                this.Title = ql.sc.JF();
                this.Padding = new Padding(DialogPadding);
                this.Topmost = true;
                this.Resizable = false;
                this.BackgroundColor = FENSABEX_EM_DesignTokens.DialogBg;
                this.Location = DetermineDialogLocation();
                this.BuildContent();
            }
            catch (Exception ex)
            {
                FENSABEX_EM_Config.Error(ql.sc.bO(), ex.Message);
            }
        }

        /// <summary>
        /// Example: a main window at (100, 50) gives (190, 260). A null window or any exception
        /// gives (90, 210).
        /// </summary>
        private static Point DetermineDialogLocation()
        {
            try
            {
                var mw = RhinoEtoApp.MainWindow;
                if (mw == null) return new Point(DialogOffsetX, DialogOffsetY);
                var p = mw.Location; // Eto.Drawing.Point（struct）
                return new Point(p.X + DialogOffsetX, p.Y + DialogOffsetY);
            }
            catch (Exception ex)
            {
                FENSABEX_EM_Config.Error(ql.sc.bo(), ex.Message);
                return new Point(DialogOffsetX, DialogOffsetY);
            }
        }

        private void BuildContent()
        {
            var grid = new TableLayout
            {
                Spacing = new Size(GapBetweenButtons, 3),
                Padding = new Padding(0),
            };

            // idx advances for every cell, not only active ones. With 10 commands, cells 0–9 are
            // active and cells 10–23 are placeholders. Only the first 24 commands get a cell.
            int idx = 0;
            int total = FENSABEX_EM_Commands.All.Count;

            for (int row = 0; row < 4; row++)
            {
                var tr = new TableRow();
                for (int col = 0; col < 6; col++)
                {
                    Control unit;
                    if (idx < total)
                    {
                        var def = FENSABEX_EM_Commands.All[idx];
                        unit = CreateActiveButtonUnit(def);
                    }
                    else
                    {
                        unit = CreateInactiveButtonUnit();
                    }
                    // scaleWidth false keeps each cell at its natural width instead of stretching
                    // it to fill the row.
                    tr.Cells.Add(new TableCell(unit, scaleWidth: false));
                    idx++;
                }
                grid.Rows.Add(tr);
            }

            var btnOption = new Button
            {
                Text = ql.sc.bP(),
                Size = new Size(52, 30)
            };
            btnOption.Click += OnOptionClick;

            var btnCancel = new Button
            {
                Text = ql.sc.n(),
                Size = new Size(52, 30)
            };
            btnCancel.Click += OnCancelClick;

            var actionRow = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing = 17,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                Items =
                {
                    new StackLayoutItem(btnOption, false),
                    new StackLayoutItem(btnCancel, false),
                }
            };

            // Making Cancel the abort button lets Escape close the dialog through OnCancelClick.
            this.AbortButton = btnCancel;

            var root = new DynamicLayout { Spacing = new Size(6, 8) };
            root.Add(grid);
            root.AddCentered(actionRow);

            this.Content = root;
        }

        private Control CreateActiveButtonUnit(FENSABEX_EM_CommandDef cmd)
        {
            // The FullName is copied to a local so the click handler closes with this command's
            // key, not a later loop value.
            var btn = new FENSABEX_EM_IconButton(isActive: true, kind: cmd.IconKind);
            var key = cmd.FullName;
            btn.Clicked += (s, e) =>
            {
                try
                {
                    // The session is refreshed before the dialog closes, so the caller reads its
                    // current state.
                    _session.Refresh();
                    Close(FENSABEX_EM_MainResult.MakeChild(key));
                }
                catch (Exception ex)
                {
                    FENSABEX_EM_Config.Error(ql.sc.QZ(), ex.Message);
                }
            };

            var caption = new Label
            {
                Text = _session.GetLabel(cmd.FullName),
                TextColor = FENSABEX_EM_DesignTokens.TextColor,
                TextAlignment = TextAlignment.Center
            };
            // The indexer overwrites the entry, so if two commands share a FullName, only the last
            // caption is updated later.
            _captionLabels[cmd.FullName] = caption;

            return new StackLayout
            {
                Orientation = Orientation.Vertical,
                Spacing = 2,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                Items =
                {
                    new StackLayoutItem(btn, HorizontalAlignment.Center, false),
                    new StackLayoutItem(caption, HorizontalAlignment.Center, false),
                }
            };
        }

        /// <summary>
        /// Filler cell for grid positions beyond the command list. It shows an inactive icon with
        /// fixed caption text and has no click handler.
        /// </summary>
        private Control CreateInactiveButtonUnit()
        {
            var btn = new FENSABEX_EM_IconButton(isActive: false, kind: FENSABEX_EM_IconKind.XL);
            var lbl = new Label
            {
                Text = ql.sc.bp(),
                TextColor = FENSABEX_EM_DesignTokens.TextColor,
                TextAlignment = TextAlignment.Center
            };

            return new StackLayout
            {
                Orientation = Orientation.Vertical,
                Spacing = 2,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                Items =
                {
                    new StackLayoutItem(btn, HorizontalAlignment.Center, false),
                    new StackLayoutItem(lbl, HorizontalAlignment.Center, false),
                }
            };
        }

        private void OnOptionClick(object s, EventArgs e)
        {
            try
            {
                // The option dialog receives the same session, and the using block disposes of it
                // once its result and SkippedRows have been read.
                using (var dlg = new FENSABEX_EM_OptionDialog(_session))
                {
                    // Captions and skipped-row reporting run only when ShowModal returns true.
                    // Otherwise nothing changes.
                    if (dlg.ShowModal(this))
                    {
                        _session.Refresh();
                        foreach (var c in FENSABEX_EM_Commands.All)
                        {
                            // Commands without a stored label, such as those beyond the first 24,
                            // are skipped.
                            if (_captionLabels.TryGetValue(c.FullName, out var lbl))
                                lbl.Text = _session.GetLabel(c.FullName);
                        }

                        var skipped = dlg.SkippedRows;
                        if (skipped != null && skipped.Count > 0)
                        {
                            // The count of skipped rows is prefixed to the alias message. A detail
                            // line is then written for each row.
                            FENSABEX_EM_Config.Alias(
                                skipped.Count + ql.sc.bQ());
                            foreach (var row in skipped)
                            {
                                // PadRight(13) aligns the names into a column; names longer than
                                // 13 characters are not cut.
                                Rhino.RhinoApp.WriteLine(
                                    ql.sc.bq()
                                    + row.FullName.PadRight(13)
                                    + ql.sc.bR()
                                    + row.AttemptedLabel
                                    + ql.sc.br()
                                    + row.ExistingMacro
                                    + ql.sc.bS());
                            }
                            FENSABEX_EM_Config.Hint(ql.sc.bs());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FENSABEX_EM_Config.Error(ql.sc.bT(), ex.Message);
            }
        }

        private void OnCancelClick(object s, EventArgs e)
        {
            try
            {
                // Closing with MakeCancel gives the caller a distinct cancel result rather than a
                // command key.
                Close(FENSABEX_EM_MainResult.MakeCancel());
            }
            catch (Exception ex)
            {
                FENSABEX_EM_Config.Error(ql.sc.bt(), ex.Message);
            }
        }
    }
}
