/*
 * Shows a fixed 3 × 4 grid of command buttons in a modal Eto dialog and returns which one was
 * picked, so the FENSABEX_DIM Rhino command can run it as a script. Cells are filled in order from
 * FENSABEX_DM_Commands.All, and the captions come from the shared FENSABEX_DM_Session singleton.
 * The session is refreshed when the dialog is built and again after the options dialog is
 * confirmed, and then every stored caption label is rewritten. Each exit path closes with a
 * FENSABEX_DM_MainResult: a child route for a command cell, or a cancel result.
 */
using System;
using Rhino;
using Rhino.Commands;
using System.Collections.Generic;
using Eto.Forms;
using Eto.Drawing;

namespace VELBEREX
{

    public partial class FENSABEX_DM_MainDialog : Dialog<FENSABEX_DM_MainResult>
    {
        // Offset of the dialog from the top-left of the main Rhino window, in logical pixels.
        private const int FENSABEX_DM_VAR_DialogOffsetX = 90;
        private const int FENSABEX_DM_VAR_DialogOffsetY = 210;

        // 3 columns × 4 rows; cells without a command get a placeholder.
        private const int FENSABEX_DM_VAR_GridCols = 3;
        private const int FENSABEX_DM_VAR_GridRows = 4;

        /// <summary>
        /// Shared singleton session. The options dialog gets this same instance, so edits made
        /// there show up here after Refresh.
        /// </summary>
        private readonly FENSABEX_DM_Session FENSABEX_DM_VAR_Session;

        // Labels are saved so they can be refreshed in bulk when the options dialog returns
        private readonly Dictionary<string, Label> FENSABEX_DM_VAR_LabelLookup = new Dictionary<string, Label>();

        public FENSABEX_DM_MainDialog()
        {
            // Refresh runs before the layout is built, so the captions read by GetLabel are
            // current when the dialog first opens.
            FENSABEX_DM_VAR_Session = FENSABEX_DM_Session.Instance;
            FENSABEX_DM_VAR_Session.Refresh();

            // Any failure while setting up the window or building the layout is reported through
            // Config.Error instead of being thrown, so the dialog object is still created,
            // possibly with partial or no content.
            try
            {
                Title = FENSABEX_DM_CHR_DialogTitle;
                Padding = new Padding(6);
                Topmost = true;
                Resizable = false;
                // Same background color as the options dialog
                BackgroundColor = FENSABEX_DM_DesignTokens.DialogBg;
                Location = FENSABEX_DM_GetSafeScreenLocation();

                FENSABEX_DM_BuildLayout();
            }
            catch (Exception ex)
            {
                FENSABEX_DM_Config.Error(FENSABEX_DM_CHR_AliasDialogConstruction, ex.Message);
            }
        }

        // Places the window at a fixed offset from the top-left of the main Rhino window.
        private static Point FENSABEX_DM_GetSafeScreenLocation()
        {
            try
            {
                var mainWindow = Rhino.UI.RhinoEtoApp.MainWindow;
                // If Rhino's main Eto window is not available, the offsets are used as absolute
                // screen coordinates.
                if (mainWindow == null)
                {
                    return new Point(FENSABEX_DM_VAR_DialogOffsetX, FENSABEX_DM_VAR_DialogOffsetY);
                }

                // Example: with the main window at (100, 50), the dialog opens at (190, 260).
                var mainLocation = mainWindow.Location;
                return new Point(
                    mainLocation.X + FENSABEX_DM_VAR_DialogOffsetX,
                    mainLocation.Y + FENSABEX_DM_VAR_DialogOffsetY);
            }
            catch (Exception ex)
            {
                FENSABEX_DM_Config.Error(FENSABEX_DM_CHR_AliasGetWindowLocation, ex.Message);
                return new Point(FENSABEX_DM_VAR_DialogOffsetX, FENSABEX_DM_VAR_DialogOffsetY);
            }
        }
        private void FENSABEX_DM_BuildLayout()
        {
            // Command grid: 3 columns 4 rows, column spacing 4 px, row spacing 3 px
            var grid = new TableLayout
            {
                Spacing = new Size(4, 3),
                Padding = new Padding(0)
            };

            // idx runs across the grid row by row, so command k lands in row k / 3 and column k %
            // 3. With 8 commands, cells 0–7 get commands and cells 8–11 get placeholders. Commands
            // past the twelfth are never shown.
            int idx = 0;
            int total = FENSABEX_DM_Commands.All.Count;
            for (int r = 0; r < FENSABEX_DM_VAR_GridRows; r++)
            {
                var row = new TableRow();
                for (int c = 0; c < FENSABEX_DM_VAR_GridCols; c++)
                {
                    Control cell;
                    if (idx < total)
                    {
                        var def = FENSABEX_DM_Commands.All[idx];
                        cell = FENSABEX_DM_BuildCommandCell(def);
                    }
                    else
                    {
                        cell = FENSABEX_DM_BuildPlaceholderCell();
                    }
                    // scaleWidth is false, so the cells keep their natural width and don't stretch
                    // to fill the row.
                    row.Cells.Add(new TableCell(cell, false));
                    idx++;
                }
                grid.Rows.Add(row);
            }

            // Bottom row, left OPT, right CANCEL
            var optionButton = new Button
            {
                Text = FENSABEX_DM_CHR_OptionText,
                Size = new Size(52, 30)
            };
            // The options button does not close this dialog. It opens a nested modal and then
            // updates labels in place.
            optionButton.Click += FENSABEX_DM_OnOptionClicked;

            var cancelButton = new Button
            {
                Text = FENSABEX_DM_CHR_CancelText,
                Size = new Size(52, 30)
            };
            cancelButton.Click += FENSABEX_DM_OnCancelClicked;
            // With this set as the AbortButton, Escape triggers the cancel click, so it also
            // closes with a cancel result.
            AbortButton = cancelButton;

            var bottomRow = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing = 17,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                Items =
                {
                    optionButton,
                    cancelButton
                }
            };

            var layout = new DynamicLayout
            {
                Spacing = new Size(6, 8)
            };
            layout.Add(grid);
            // The button row is centred under the grid, with 8 px vertical spacing from the
            // DynamicLayout.
            layout.AddCentered(bottomRow);

            Content = layout;
        }
        // Single item = top-aligned icon + bottom-aligned label (spacing between = 2px)
        private Control FENSABEX_DM_BuildCommandCell(FENSABEX_DM_CommandDef def)
        {
            var button = new FENSABEX_DM_IconButton(true, def.IconKind);
            var route = def.FullName; // Captured per cell for the click handler
            // A click closes the dialog with a child result that carries the command's FullName.
            // FENSABEX_DIM.RunCommand then appends this to the script prefix and runs it.
            button.Clicked += (s, e) =>
            {
                try { Close(FENSABEX_DM_MainResult.MakeChild(route)); }
                catch (Exception ex) { FENSABEX_DM_Config.Error(FENSABEX_DM_CHR_AliasConfirmSelection, ex.Message); }
            };

            var labelControl = new Label
            {
                Text = FENSABEX_DM_VAR_Session.GetLabel(def.FullName),
                TextColor = FENSABEX_DM_DesignTokens.TextColor,
                TextAlignment = TextAlignment.Center
            };
            // Labels are keyed by FullName. If two definitions share a FullName, the later label
            // replaces the earlier one and only that one is refreshed later.
            FENSABEX_DM_VAR_LabelLookup[def.FullName] = labelControl;

            return new StackLayout
            {
                Orientation = Orientation.Vertical,
                Spacing = 2,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                Items =
                {
                    new StackLayoutItem(button, HorizontalAlignment.Center),
                    new StackLayoutItem(labelControl, HorizontalAlignment.Center ) // Label follows closely
                }
            };
        }

        /// <summary>
        /// 占位格：重新排列
        /// </summary>
        private Control FENSABEX_DM_BuildPlaceholderCell()
        {
            // Placeholder cells get no click handler and are not added to the label lookup, so a
            // refresh never changes their text.
            var icon = new FENSABEX_DM_IconButton(false, FENSABEX_DM_IconKind.DPT);
            var label = new Label
            {
                Text = FENSABEX_DM_CHR_AliasRearrange,
                TextColor = FENSABEX_DM_DesignTokens.TextColor,
                TextAlignment = TextAlignment.Center
            };
            return new StackLayout
            {
                Orientation = Orientation.Vertical,
                Spacing = 2,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                Items =
                {
                    new StackLayoutItem(icon, HorizontalAlignment.Center),
                    new StackLayoutItem(label, HorizontalAlignment.Center)
                }
            };
        }

        /// <summary>
        /// Opens the option dialog; refreshes the labels after it is confirmed; if rows were skipped, reports them via Rhino.RhinoApp.WriteLine.
        /// </summary>
        private void FENSABEX_DM_OpenOptionsDialog()
        {
            try
            {
                // The session is passed in so the options dialog edits the same instance. The
                // using block disposes the dialog once ShowModal returns.
                using (var dlg = new FENSABEX_DM_OptionDialog(FENSABEX_DM_VAR_Session))
                {
                    // Labels are refreshed only when the options dialog returns true. Any other
                    // close leaves the current captions as they are.
                    if (dlg.ShowModal(this))
                    {
                        FENSABEX_DM_VAR_Session.Refresh();
                        foreach (var def in FENSABEX_DM_Commands.All)
                        {
                            // Only labels that were actually built are updated. Commands that did
                            // not fit in the 12 cells have no entry and are skipped.
                            if (FENSABEX_DM_VAR_LabelLookup.TryGetValue(def.FullName, out var lbl))
                            {
                                lbl.Text = FENSABEX_DM_VAR_Session.GetLabel(def.FullName);
                            }
                        }
                        var skipped = dlg.SkippedRows;
                        if (skipped != null && skipped.Count > 0)
                        {
                            // The count is printed once, then one line per skipped row, then a
                            // hint.
                            FENSABEX_DM_Config.Alias(skipped.Count + FENSABEX_DM_CHR_AliasSkippedRowsSuffix);
                            foreach (var row in skipped)
                            {
                                // PadRight(18) pads the name into a column. For example, "Foo"
                                // becomes "Foo" plus 15 spaces, while names of 18 or more
                                // characters are printed in full.
                                Rhino.RhinoApp.WriteLine(FENSABEX_DM_CHR_AliasSkippedRowIndent + row.FullName.PadRight(18) + FENSABEX_DM_CHR_AliasSkippedRowSeparator + row.AttemptedLabel + FENSABEX_DM_CHR_AliasSkippedRowOccupiedBy + row.ExistingMacro + FENSABEX_DM_CHR_AliasSkippedRowBracket);
                            }
                            FENSABEX_DM_Config.Hint(FENSABEX_DM_CHR_AliasHintInvalidSkipped);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FENSABEX_DM_Config.Error(FENSABEX_DM_CHR_AliasOpenOptions, ex.Message);
            }
        }

        private void FENSABEX_DM_OnOptionClicked(object sender, EventArgs e) => FENSABEX_DM_OpenOptionsDialog();

        private void FENSABEX_DM_OnCancelClicked(object sender, EventArgs e)
        {
            // A cancel result is returned explicitly, so RunCommand takes the Cancel branch.
            try { Close(FENSABEX_DM_MainResult.MakeCancel()); }
            catch (Exception ex) { FENSABEX_DM_Config.Error(FENSABEX_DM_CHR_AliasCancelButton, ex.Message); }
        }
    }

    /// <summary>
    /// FENSABEX_DM: opens the main menu and runs the chosen sub-command.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public partial class FENSABEX_DIM : Rhino.Commands.Command
    {
        public override string EnglishName => FENSABEX_DM_CMD_Name;

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try {
                // The check is made on RhinoDoc.ActiveDoc, not on the doc parameter.
                if (RhinoDoc.ActiveDoc == null)
                {
                    RhinoApp.WriteLine(FENSABEX_DM_CHR_ErrorNoActiveDoc + EnglishName + FENSABEX_DM_CHR_ErrorNoActiveDocSuffix);
                    RhinoApp.WriteLine(FENSABEX_DM_CHR_ErrorHintPrefix + EnglishName + FENSABEX_DM_CHR_ErrorNoActiveDocHint);
                    return Result.Failure;
                }
                using (var dlg = new FENSABEX_DM_MainDialog())
                {
                    // The dialog is owned by Rhino's main window. Its Location was already
                    // computed from that window's position in the constructor.
                    var result = dlg.ShowModal(Rhino.UI.RhinoEtoApp.MainWindow);
                    // A null result means the dialog was closed without Close(result), for example
                    // from the window's title bar. This is treated as a cancel.
                    if (result == null)
                    {
                        return Result.Cancel;
                    }

                    switch (result.Action)
                    {
                        case FENSABEX_DM_MainAction.OpenChild:
                            // RunScript is called from inside a running command, which relies on
                            // the ScriptRunner command style set on this class. The echo argument
                            // is true.
                            RhinoApp.RunScript(FENSABEX_DM_CHR_RunScriptPrefix + result.ChildCommand, true);
                            return Result.Success;
                        case FENSABEX_DM_MainAction.Cancel:
                        default:
                            return Result.Cancel;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception while showing the dialog or running the script is printed to the
                // command line and turned into Result.Failure.
                RhinoApp.WriteLine(FENSABEX_DM_CHR_ErrorPrefix + EnglishName + FENSABEX_DM_CHR_ErrorCommandSuffix + ex.Message);
                RhinoApp.WriteLine(FENSABEX_DM_CHR_ErrorFooter);
                return Result.Failure;
            }
        }
    }
}
