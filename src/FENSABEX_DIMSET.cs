/*
 * Lets the user choose the document's current dimension style from a modal Eto dialog. The command
 * collects non-deleted styles sorted by name, then passes them to the dialog together with the
 * current style's table index. After OK it reads back the chosen table index and makes that style
 * current. The dialog's dropdown rows line up with the sorted list, which is how a chosen row is
 * turned back into a table index. Cancelling, closing the window, or choosing the style that is
 * already current leaves the document unchanged.
 */
using System;
using System.Collections.Generic;
using Eto.Forms;
using Eto.Drawing;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.FileIO;
using Rhino.UI;

namespace VELBEREX
{
    /// <summary>
    /// Light-theme colors for the dialog. Eto's FromArgb takes red, green, blue and then alpha, so
    /// DialogBg is opaque white and TextColor is opaque black.
    /// </summary>
    public static class FENSABEX_DIMSET_Tokens
    {
        // Cores do tema claro do diálogo.
        public static readonly Eto.Drawing.Color DialogBg = Eto.Drawing.Color.FromArgb(255, 255, 255, 255);
        public static readonly Eto.Drawing.Color TextColor = Eto.Drawing.Color.FromArgb(0, 0, 0, 255);
    }

    // Helper para enumerar dimension styles do documento.
    public static class FENSABEX_DIMSET_StyleHelper
    {
        // Colhe estilos válidos (não deletados) e os ordena A-Z case-insensitive.
        // Retorna List de (Key=nome, Value=Rhino index).
        public static System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, int>> GetSortedStyles(RhinoDoc rdoc)
        {
            // Each entry pairs a style name with its table index, which is not its position in
            // this list. A null document yields an empty list.
            var styles = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, int>>();

            if (rdoc == null)
            {
                return styles;
            }

            // Null and deleted entries are skipped, so deleted styles never reach the dialog.
            for (int i = 0; i < rdoc.DimStyles.Count; i++)
            {
                var ds = rdoc.DimStyles[i];
                if (ds != null && !ds.IsDeleted)
                {
                    styles.Add(new System.Collections.Generic.KeyValuePair<string, int>(ds.Name, ds.Index));
                }
            }

            // Sort A-Z case-insensitive.
            styles.Sort((x, y) => string.Compare(x.Key, y.Key, System.StringComparison.CurrentCultureIgnoreCase));

            // Sorting ignores case: for example beta, Alpha, alpha2 becomes Alpha, alpha2, beta.
            // List.Sort is not stable, so names that differ only in case keep no fixed order.
            return styles;
        }
    }

    // Diálogo personalizado para seleção de estilo de cota.
    public class FENSABEX_DIMSET_Dialog : Eto.Forms.Dialog<bool>
    {
        /// <summary>
        /// Dropdown row i shows sortedStyles[i], so the dropdown and the list must keep the same
        /// order.
        /// </summary>
        private Eto.Forms.DropDown styleDropDown;
        private Eto.Forms.Label currentStyleLabel;
        private System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, int>> sortedStyles;

        // Result properties.
        private bool userCancelled;
        /// <summary>
        /// Stays -1 until OK succeeds.
        /// </summary>
        private int resultRhinoIndex;
        private string resultName;

        /// <summary>
        /// The list is kept by reference, so the caller must not reorder or change it while the
        /// dialog is open. currentRhinoIndex is a table index, matched against entry values rather
        /// than list positions.
        /// </summary>
        public FENSABEX_DIMSET_Dialog(System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, int>> sortedStyles, int currentRhinoIndex)
        {
            // Starting as cancelled means that closing through the window's close box, which calls
            // neither button handler, still reads as a cancel.
            this.userCancelled = true;
            this.resultRhinoIndex = -1;

            // Window properties.
            this.Title = "Selecionar Estilo de Cota";
            this.ClientSize = new Size(360, 180);
            this.Padding = new Padding(10);
            this.Resizable = false;
            this.MinimumSize = new Size(360, 180);

            // Light theme background.
            this.BackgroundColor = FENSABEX_DIMSET_Tokens.DialogBg;

            // Store sorted styles.
            this.sortedStyles = sortedStyles;

            // Resolve current style name from rhino index.
            var currentStyleName = "(nenhum estilo atual)";
            // The first entry whose table index equals the current one names the label. If the
            // current style is not in the list, for example because it was deleted, the
            // placeholder stays.
            for (int i = 0; i < sortedStyles.Count; i++)
            {
                var s = sortedStyles[i];
                if (s.Value == currentRhinoIndex)
                {
                    currentStyleName = s.Key;
                    break;
                }
            }

            // Current style label.
            this.currentStyleLabel = new Eto.Forms.Label { Text = "Estilo de Cota atual: " + (currentStyleName ?? "(nenhum estilo atual)") };
            this.currentStyleLabel.TextColor = FENSABEX_DIMSET_Tokens.TextColor;

            // Dropdown.
            this.styleDropDown = new Eto.Forms.DropDown { Width = 220 };

            // Populate items and select current.
            int selectLocalIndex = -1;
            for (int i = 0; i < sortedStyles.Count; i++)
            {
                this.styleDropDown.Items.Add(sortedStyles[i].Key);
                if (sortedStyles[i].Value == currentRhinoIndex)
                {
                    selectLocalIndex = i;
                }
            }

            // With no match the dropdown starts with no selection, and OK will then ask the user
            // to pick a style.
            if (selectLocalIndex >= 0)
            {
                this.styleDropDown.SelectedIndex = selectLocalIndex;
            }

            // Button OK (left).
            var buttonOK = new Eto.Forms.Button { Text = "OK", Width = 100 };
            buttonOK.Click += (s, e) => this.OnButtonOK();

            // Button Cancel (right).
            var buttonCancel = new Eto.Forms.Button { Text = "Cancelar", Width = 100 };
            buttonCancel.Click += (s, e) => this.OnButtonCancel();

            // Keyboard shortcuts.
            this.DefaultButton = buttonOK;
            // Enter triggers OK and Esc triggers Cancel, through the same handlers as the button
            // clicks.
            this.AbortButton = buttonCancel;

            // Button layout row: OK left, Cancel right, with a gap.
            var buttonRow = new Eto.Forms.StackLayout
            {
                Orientation = Eto.Forms.Orientation.Horizontal,
                Spacing = 8,
                HorizontalContentAlignment = Eto.Forms.HorizontalAlignment.Right,
                Items =
                {
                    buttonOK,
                    buttonCancel
                }
            };

            // Root layout.
            var rootLayout = new Eto.Forms.TableLayout();
            // The table has two columns. The dropdown row fills both, the label rows use only the
            // first, and the button row leaves the first empty with null so the buttons sit in the
            // second, under the dropdown.
            rootLayout.Padding = new Padding(10);
            rootLayout.Spacing = new Size(8, 8);

            // Label row: "Estilo de Cota atual: X"
            rootLayout.Rows.Add(new Eto.Forms.TableRow(
                new Eto.Forms.TableCell(this.currentStyleLabel)));

            // Spacer row for vertical centering.
            rootLayout.Rows.Add(new Eto.Forms.TableRow(
                new Eto.Forms.TableCell(new Eto.Forms.Label { Text = "" })));

            // Combobox row: "Estilo de Cota desejado:" + dropdown.
            rootLayout.Rows.Add(new Eto.Forms.TableRow(
                new Eto.Forms.TableCell(new Eto.Forms.Label { Text = "Estilo de Cota desejado:", TextColor = FENSABEX_DIMSET_Tokens.TextColor }),
                this.styleDropDown));

            // Spacer row for vertical centering.
            rootLayout.Rows.Add(new Eto.Forms.TableRow(
                new Eto.Forms.TableCell(new Eto.Forms.Label { Text = "" })));

            // Button row.
            rootLayout.Rows.Add(new Eto.Forms.TableRow(
                null,
                new Eto.Forms.TableCell(buttonRow)));

            this.Content = rootLayout;
        }

        private void OnButtonOK()
        {
            try
            {
                int selectedIndex = this.styleDropDown.SelectedIndex;
                // An out-of-range index, such as -1 for no selection, shows a message and returns
                // without closing, so the user can choose again.
                if (selectedIndex < 0 || selectedIndex >= sortedStyles.Count)
                {
                    MessageBox.Show("Nenhum estilo selecionado. Selecione um estilo e clique em OK.", MessageBoxType.Information);
                    return;
                }

                // The row position maps back to the style's table index through the sorted list.
                var selectedEntry = sortedStyles[selectedIndex];
                this.ResultName = selectedEntry.Key;
                this.ResultRhinoIndex = selectedEntry.Value;
                this.userCancelled = false;

                this.Close(true);
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine("OnButtonOK erro: " + ex.Message);
                RhinoApp.WriteLine("Suporte: suporte@plugin.example");
                // On an exception the dialog closes as cancelled, because userCancelled is still
                // true.
                this.Close(false);
            }
        }

        private void OnButtonCancel()
        {
            this.userCancelled = true;
            this.Close(false);
        }

        /// <summary>
        /// Results hold values only when UserCancelled is false. Otherwise ResultRhinoIndex is -1
        /// and ResultName is null.
        /// </summary>
        public bool UserCancelled => this.userCancelled;
        public int ResultRhinoIndex { get => this.resultRhinoIndex; private set => this.resultRhinoIndex = value; }
        public string ResultName { get => this.resultName; private set => this.resultName = value; }
    }

    public class FENSABEX_DIMSET : Rhino.Commands.Command
    {
        public override string EnglishName => "FENSABEX_DIMSET";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                var rdoc = RhinoDoc.ActiveDoc;
                if (rdoc == null)
                {
                    RhinoApp.WriteLine("FENSABEX_DIMSET erro: sem documento ativo.");
                    return Result.Failure;
                }

                // Coleta os estilos válidos, ordenados por nome.
                var sortedStyles = FENSABEX_DIMSET_StyleHelper.GetSortedStyles(rdoc);

                // With no usable styles, the command prints a message and fails without opening
                // the dialog.
                if (sortedStyles.Count == 0)
                {
                    RhinoApp.WriteLine("Estilo de Cota não pode ser alterado. (ok)");
                    RhinoApp.WriteLine("Suporte: suporte@plugin.example");
                    return Result.Failure;
                }

                int currentRhinoIndex = rdoc.DimStyles.CurrentIndex;

                // Show modal dialog.
                var dialog = new FENSABEX_DIMSET_Dialog(sortedStyles, currentRhinoIndex);
                // ShowModal returns the value passed to Close, or false when the window is closed
                // another way. Either a false return or the cancel flag ends the command with
                // Cancel.
                if (!dialog.ShowModal(Rhino.UI.RhinoEtoApp.MainWindow) || dialog.UserCancelled)
                {
                    return Result.Cancel;
                }

                int resultRhinoIndex = dialog.ResultRhinoIndex;
                // Choosing the style that is already current returns Success without touching the
                // style table or redrawing.
                if (resultRhinoIndex == currentRhinoIndex)
                {
                    // No change.
                    return Result.Success;
                }

                // Apply the new dimension style.
                if (!rdoc.DimStyles.SetCurrent(resultRhinoIndex, true))
                {
                    // The true argument to SetCurrent is the quiet flag. A false return is
                    // reported with the requested index and ends in Failure.
                    RhinoApp.WriteLine("Falha ao ativar estilo " + resultRhinoIndex.ToString());
                    RhinoApp.WriteLine("Entre em contato: suporte@plugin.example");
                    return Result.Failure;
                }

                // The redraw runs only when the current style actually changed.
                rdoc.Views.Redraw();
                return Result.Success;
            }
            catch (Exception err)
            {
                RhinoApp.WriteLine(EnglishName + " erro: " + err.Message);
                RhinoApp.WriteLine("Suporte: suporte@plugin.example");
                return Result.Failure;
            }
        }
    }
}
