/*
 * Modal Eto dialog that offers a through cut or a cut to a depth typed into a text box. The
 * constructor builds the controls, lays them out and wires the buttons in that order, since layout
 * and events use the fields BuildControls creates. The Through and Depth buttons validate the
 * depth, write a valid value into the shared options object and close with 1 or 2. Cancel and
 * Escape close with -1; these and closing the window all leave UserCancelled true.
 */
using System;
using System.Drawing;
using System.Globalization;
using EtoDrawing = Eto.Drawing;
using EtoForms = Eto.Forms;

namespace VELBEREX
{
    public class FENSABEX_CUT_Dialog : EtoForms.Dialog<int>
    {
        private readonly Rhino.RhinoDoc? _doc;
        private readonly FENSABEX_CUT_Options _options;
        private EtoForms.TextBox _depthBox;
        private EtoForms.Button _throughButton;
        private EtoForms.Button _depthButton;
        private EtoForms.Button _cancelButton;
        private FENSABEX_CUT_DialogResult _outcome;
        public FENSABEX_CUT_DialogResult Outcome => _outcome;
        public FENSABEX_CUT_Options Options => _options;
        /// <summary>
        /// Starts true, so a dialog closed from the window frame without a button reads as
        /// cancelled.
        /// </summary>
        private bool _cancelled = true;
        public bool UserCancelled => _cancelled;
        /// <summary>
        /// DefaultButton and AbortButton make Enter act as Through and Escape act as Cancel.
        /// </summary>
        public FENSABEX_CUT_Dialog(Rhino.RhinoDoc? doc, FENSABEX_CUT_Options opt) { _doc = doc; _options = opt; Title = ql.sc.Go(); Resizable = false; Padding = new EtoDrawing.Padding(12); ClientSize = new EtoDrawing.Size(300, 130); MinimumSize = new EtoDrawing.Size(300, 130); BackgroundColor = FENSABEX_CUT_Tokens.DialogBg; BuildControls(); BuildLayout(); WireEvents(); DefaultButton = _throughButton; AbortButton = _cancelButton; }
        /// <summary>
        /// The depth box is prefilled from the options in invariant culture, matching the parse in
        /// ValidateInput.
        /// </summary>
        private void BuildControls() { _depthBox = new EtoForms.TextBox { Text = _options.Depth.ToString(ql.sc.fI(), CultureInfo.InvariantCulture), Width = 150 }; _throughButton = new EtoForms.Button { Text = ql.sc.GP(), Size = new EtoDrawing.Size(90, 30) }; _depthButton = new EtoForms.Button { Text = ql.sc.Gp(), Size = new EtoDrawing.Size(90, 30) }; _cancelButton = new EtoForms.Button { Text = ql.sc.GQ(), Size = new EtoDrawing.Size(90, 30) }; }
        /// <summary>
        /// Three rows: the label beside a stretching depth box, then Through and Depth centred
        /// between two flexible empty cells, then Cancel centred the same way.
        /// </summary>
        private void BuildLayout() { var row1 = new EtoForms.TableLayout { Spacing = new EtoDrawing.Size(6, 0), Rows = { new EtoForms.TableRow(new EtoForms.TableCell { Control = new EtoForms.Label { Text = ql.sc.Gq(), TextColor = FENSABEX_CUT_Tokens.TextColor, VerticalAlignment = EtoForms.VerticalAlignment.Center, Width = 60 }, ScaleWidth = false }, new EtoForms.TableCell { Control = _depthBox, ScaleWidth = true }) } }; var row2 = new EtoForms.TableLayout { Spacing = new EtoDrawing.Size(8, 0), Rows = { new EtoForms.TableRow(new EtoForms.TableCell(null, true), new EtoForms.TableCell { Control = _throughButton, ScaleWidth = false }, new EtoForms.TableCell { Control = _depthButton, ScaleWidth = false }, new EtoForms.TableCell(null, true)) } }; var row3 = new EtoForms.TableLayout { Spacing = new EtoDrawing.Size(8, 0), Rows = { new EtoForms.TableRow(new EtoForms.TableCell(null, true), new EtoForms.TableCell { Control = _cancelButton, ScaleWidth = false }, new EtoForms.TableCell(null, true)) } }; Content = new EtoForms.TableLayout { Spacing = new EtoDrawing.Size(0, 10), Padding = new EtoDrawing.Padding(0), Rows = { new EtoForms.TableRow(new EtoForms.TableCell(row1)), new EtoForms.TableRow(new EtoForms.TableCell(row2)), new EtoForms.TableRow(new EtoForms.TableCell(row3)) } }; }
        /// <summary>
        /// The close results are 1 for Through, 2 for Depth and -1 for Cancel.
        /// </summary>
        private void WireEvents() { _throughButton.Click += (s, e) => Finish(FENSABEX_CUT_DialogResult.Through, 1); _depthButton.Click += (s, e) => Finish(FENSABEX_CUT_DialogResult.Depth, 2); _cancelButton.Click += (s, e) => { _cancelled = true; _outcome = FENSABEX_CUT_DialogResult.Cancel; Close(-1); }; }
        /// <summary>
        /// A depth counts only if its trimmed text parses as a positive number in invariant
        /// culture: "2.5" passes, while "0" and "-1" fail. Only Depth requires a depth; for Through
        /// an invalid entry is ignored, but a valid one is still saved to the options.
        /// </summary>
        private bool ValidateInput(FENSABEX_CUT_DialogResult res) { bool depthParsed = double.TryParse(_depthBox.Text == null ? ql.sc.J() : _depthBox.Text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double depthVal) && depthVal > 0.0; if (res == FENSABEX_CUT_DialogResult.Depth && !depthParsed) { EtoForms.MessageBox.Show(ql.sc.GR(), ql.sc.Go(), EtoForms.MessageBoxType.Warning); return false; } if (depthParsed) _options.Depth = depthVal; return true; }
        /// <summary>
        /// Invalid input leaves the dialog open so the depth can be corrected.
        /// </summary>
        private void Finish(FENSABEX_CUT_DialogResult res, int closeInt) { if (!ValidateInput(res)) return; _cancelled = false; _outcome = res; Close(closeInt); }
    }
}
