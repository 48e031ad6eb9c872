using System;
using System.Drawing;
using System.Globalization;
using REdbDrawing = Eto.Drawing;
using REtoContainers = Eto.Forms;

namespace VELBEREX
{
    public class FENSABEX_CUT_Dialog : REtoContainers.Dialog<int>
    {
        private readonly Rhino.RhinoDoc? _doc;
        private readonly FENSABEX_CUT_Options _options;
        private REtoContainers.TextBox _depthBox;
        private REtoContainers.Button _throughButton;
        private REtoContainers.Button _depthButton;
        private REtoContainers.Button _cancelButton;
        private FENSABEX_CUT_DialogResult _outcome;
        public FENSABEX_CUT_DialogResult Outcome => _outcome;
        public FENSABEX_CUT_Options Options => _options;
        private bool _cancelled = true;
        public bool UserCancelled => _cancelled;
        public FENSABEX_CUT_Dialog(Rhino.RhinoDoc? doc, FENSABEX_CUT_Options opt) { _doc = doc; _options = opt; Title = ql.sc.Go(); Resizable = false; Padding = new REdbDrawing.Padding(12); ClientSize = new REdbDrawing.Size(300, 130); MinimumSize = new REdbDrawing.Size(300, 130); BackgroundColor = FENSABEX_CUT_Tokens.DialogBg; BuildControls(); BuildLayout(); WireEvents(); DefaultButton = _throughButton; AbortButton = _cancelButton; }
        private void BuildControls() { _depthBox = new REtoContainers.TextBox { Text = _options.Depth.ToString(ql.sc.fI(), CultureInfo.InvariantCulture), Width = 150 }; _throughButton = new REtoContainers.Button { Text = ql.sc.GP(), Size = new REdbDrawing.Size(90, 30) }; _depthButton = new REtoContainers.Button { Text = ql.sc.Gp(), Size = new REdbDrawing.Size(90, 30) }; _cancelButton = new REtoContainers.Button { Text = ql.sc.GQ(), Size = new REdbDrawing.Size(90, 30) }; }
        private void BuildLayout() { var row1 = new REtoContainers.TableLayout { Spacing = new REdbDrawing.Size(6, 0), Rows = { new REtoContainers.TableRow(new REtoContainers.TableCell { Control = new REtoContainers.Label { Text = ql.sc.Gq(), TextColor = FENSABEX_CUT_Tokens.TextColor, VerticalAlignment = REtoContainers.VerticalAlignment.Center, Width = 60 }, ScaleWidth = false }, new REtoContainers.TableCell { Control = _depthBox, ScaleWidth = true }) } }; var row2 = new REtoContainers.TableLayout { Spacing = new REdbDrawing.Size(8, 0), Rows = { new REtoContainers.TableRow(new REtoContainers.TableCell(null, true), new REtoContainers.TableCell { Control = _throughButton, ScaleWidth = false }, new REtoContainers.TableCell { Control = _depthButton, ScaleWidth = false }, new REtoContainers.TableCell(null, true)) } }; var row3 = new REtoContainers.TableLayout { Spacing = new REdbDrawing.Size(8, 0), Rows = { new REtoContainers.TableRow(new REtoContainers.TableCell(null, true), new REtoContainers.TableCell { Control = _cancelButton, ScaleWidth = false }, new REtoContainers.TableCell(null, true)) } }; Content = new REtoContainers.TableLayout { Spacing = new REdbDrawing.Size(0, 10), Padding = new REdbDrawing.Padding(0), Rows = { new REtoContainers.TableRow(new REtoContainers.TableCell(row1)), new REtoContainers.TableRow(new REtoContainers.TableCell(row2)), new REtoContainers.TableRow(new REtoContainers.TableCell(row3)) } }; }
        private void WireEvents() { _throughButton.Click += (s, e) => Finish(FENSABEX_CUT_DialogResult.Through, 1); _depthButton.Click += (s, e) => Finish(FENSABEX_CUT_DialogResult.Depth, 2); _cancelButton.Click += (s, e) => { _cancelled = true; _outcome = FENSABEX_CUT_DialogResult.Cancel; Close(-1); }; }
        private bool ValidateInput(FENSABEX_CUT_DialogResult res) { bool depthParsed = double.TryParse(_depthBox.Text == null ? ql.sc.J() : _depthBox.Text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double depthVal) && depthVal > 0.0; if (res == FENSABEX_CUT_DialogResult.Depth && !depthParsed) { REtoContainers.MessageBox.Show(ql.sc.GR(), ql.sc.Go(), REtoContainers.MessageBoxType.Warning); return false; } if (depthParsed) _options.Depth = depthVal; return true; }
        private void Finish(FENSABEX_CUT_DialogResult res, int closeInt) { if (!ValidateInput(res)) return; _cancelled = false; _outcome = res; Close(closeInt); }
    }
}
