/*
 * Shows a modal dialog that lists every locked, non-deleted layer of the document by full path,
 * and unlocks the layers the user selects. RunCommand gathers and sorts the layers, builds an Eto
 * grid bound to that list, and wires two buttons whose click handlers capture the grid, the
 * document and the dialog. Confirm walks the grid's selected rows, unlocks each one through the
 * document's layer table and closes the dialog; Cancel only closes it. When no layer is locked, no
 * dialog opens and the command returns Nothing.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.UI;
using Eto.Forms;
using Eto.Drawing;
using VELBEREX.Logging;
using ql;

namespace VELBEREX
{
    public class FENSABEX_ULA : Rhino.Commands.Command
    {
        public override string EnglishName {
            get { return sc.NI(); }
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                if (doc == null)
                {
                    UlaLog.Error(sc.NI(), sc.r());
                    return Result.Failure;
                }

                // Sorting by FullPath orders the rows by path, so layers C, A::B and A are listed
                // as A, A::B, C.
                List<Layer> lockedLayers = doc.Layers
                    .Where(l => l != null && !l.IsDeleted && l.IsLocked)
                    .OrderBy(l => l.FullPath)
                    .ToList();

                if (lockedLayers.Count == 0)
                {
                    UlaLog.Info(sc.oq());
                    return Result.Nothing;
                }

                var dialog = new Dialog { Title = sc.oR(), ClientSize = new Size(310, 340), Topmost = true, BackgroundColor = Colors.White };

                GridView gridView = new GridView
                {
                    AllowMultipleSelection = true,
                    ShowHeader = false,
                    Height = 220
                };
                gridView.Columns.Add(new GridColumn
                {
                    DataCell = new TextBoxCell
                    {
                        Binding = Binding.Property((Layer l) => l.FullPath)
                    },
                    Width = 250
                });

                // The grid shows this list as it was built before the dialog opened, and its rows
                // are not refreshed while the dialog is open. Confirm closes the dialog right
                // after unlocking.
                gridView.DataStore = lockedLayers;

                var size = new Size(110, 36);
                Button btnConfirm = new Button { Text = sc.bM(), Size = size };
                btnConfirm.Click += (s, e) =>
                {
                    try
                    {
                        // Each selected row is a Layer from that list. It is looked up again by
                        // Index in doc.Layers, after a range check, so the change goes to the
                        // document's table entry. If no rows are selected, nothing is unlocked but
                        // the dialog still closes.
                        foreach (var item in gridView.SelectedItems)
                        {
                            var layer = item as Layer;
                            if (layer != null && layer.Index >= 0 && layer.Index < doc.Layers.Count)
                            {
                                doc.Layers[layer.Index].IsLocked = false; // 解鎖
                            }
                        }
                        doc.Views.Redraw();
                        UlaLog.Success(sc.qh());
                        dialog.Close();
                    }
                    catch (Exception ex)
                    {
                       // After an exception is logged the dialog stays open, so the user can try
                       // again or cancel.
                       UlaLog.Error(sc.qI(), ex.Message);
                    }
                };

                Button btnCancel = new Button { Text = sc.n(), Size = size };
                btnCancel.Click += (s, e) => 
                {
                    try
                    {
                        dialog.Close();
                    }
                    catch (Exception ex)
                    {
                       UlaLog.Error(sc.qi(), ex.Message);
                    }
                };

                var layout = new DynamicLayout { Padding = new Padding(10), Spacing = new Size(5, 5) };
                layout.Add(gridView, true, true);

                StackLayout buttonsStack = new StackLayout
                {
                    Orientation = Orientation.Horizontal,
                    Spacing = 10,
                    Items =
                    {
                        btnConfirm,
                        btnCancel
                    }
                };

                layout.AddCentered(buttonsStack);
                dialog.Content = layout;
                // ShowModal blocks until a button or the window itself closes the dialog. The
                // command returns Success in all of these cases, whether or not anything was
                // unlocked.
                dialog.ShowModal(RhinoEtoApp.MainWindow);

                return Result.Success;
            }
            catch (Exception ex)
            {
                UlaLog.Error(sc.NI(), ex.Message);
                UlaLog.Hint(sc.oS());
                return Result.Failure;
            }
        }
    }
}
