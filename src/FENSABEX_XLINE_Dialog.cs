/*
 * Presents a small modal form for the guide-line command where the user sets a line color and a
 * length, then chooses draw, erase or cancel. Edits go straight into the options object passed to
 * the constructor, which the Options property returns. The caller therefore sees a color choice at
 * once and a length once it passes validation. Color is held as a token, either the literal
 * BYLAYER or a hex string from the color codec, and the preview panel shows the fixed layer's
 * color or the decoded value. Draw and Erase both validate the length first and close only if it
 * parses; Cancel closes without validation.
 */
using System;
using System.Globalization;
using Eto.Drawing;
using Eto.Forms;
using Rhino;
using Rhino.DocObjects;

namespace VELBEREX
{
    /// <summary>
    /// Dialog for FENSABEX_XLINE (W340 H200): line color and length, with 그리기 / 지우기 / 취소.
    /// </summary>
    public class FENSABEX_XLINE_Dialog : Dialog<int>
    {
        /// <summary>
        /// Used only to look up the fixed layer's color for BYLAYER previews.
        /// </summary>
        private readonly RhinoDoc doc;
        /// <summary>
        /// Shared with the caller and changed in place by the color and length handlers.
        /// </summary>
        private readonly FENSABEX_XLINE_Options opt;

        private Panel pnColor;
        private Button btnColorReset;
        private Button btnColor;
        private TextBox txtLength;
        private Button btnDraw;
        private Button btnErase;
        private Button btnCancel;

        /// <summary>
        /// Set only by the button handlers; the command reads it after ShowModal returns.
        /// </summary>
        private FENSABEX_XLINE_DialogResult outcome;
        public FENSABEX_XLINE_DialogResult Outcome { get { return outcome; } }
        public FENSABEX_XLINE_Options Options { get { return opt; } }

        /// <summary>
        /// True if the dialog did not close with a Draw or Erase click.
        /// </summary>
        public bool UserCancelled { get { return userCancelled; } }
        /// <summary>
        /// Starts true, so closing the window by any route other than Draw or Erase still reads as
        /// a cancel.
        /// </summary>
        private bool userCancelled = true;

        public FENSABEX_XLINE_Dialog(RhinoDoc doc, FENSABEX_XLINE_Options opt)
        {
            this.doc = doc;
            this.opt = opt;

            Title = "FENSABEX_XLINE";
            Resizable = false;
            Padding = new Eto.Drawing.Padding(12);
            ClientSize = new Eto.Drawing.Size(340, 200);
            MinimumSize = new Eto.Drawing.Size(340, 200);
            BackgroundColor = FENSABEX_XLINE_Tokens.DialogBg;

            BuildControls();
            BuildLayout();
            WireEvents();

            // Enter triggers Draw, which runs the same length check as a click; Esc triggers
            // Cancel.
            DefaultButton = btnDraw;
            AbortButton = btnCancel;
        }

        private void BuildControls()
        {
            // The preview is seeded from the current token, so a saved hex color shows at once and
            // BYLAYER shows the layer color.
            pnColor = new Panel { Size = new Eto.Drawing.Size(60, 24), BackgroundColor = ColorPreviewColor() };
            btnColorReset = new Button { Text = "BYLAYER" }; btnColorReset.Size = new Eto.Drawing.Size(70, 24);
            btnColor = new Button { Text = "R" }; btnColor.Size = new Eto.Drawing.Size(30, 24);

            // Invariant formatting with at most three decimals: 12.34567 shows as 12.346 and 1000
            // as 1000.
            txtLength = new TextBox { Text = opt.Length.ToString("0.###", CultureInfo.InvariantCulture), Width = 160 };

            btnDraw = new Button { Text = "그리기" }; btnDraw.Size = new Eto.Drawing.Size(80, 30);
            btnErase = new Button { Text = "지우기" }; btnErase.Size = new Eto.Drawing.Size(80, 30);
            btnCancel = new Button { Text = "취소" }; btnCancel.Size = new Eto.Drawing.Size(80, 30);
        }

        private void BuildLayout()
        {
            // The first row pairs a label with the name of the fixed layer that receives every
            // line.
            TableLayout rowColor = new TableLayout
            {
                Spacing = new Eto.Drawing.Size(6, 0),
                Rows = { new TableRow(new TableCell(new Label { Text = "색상", TextColor = FENSABEX_XLINE_Tokens.TextColor, VerticalAlignment = VerticalAlignment.Center, Width = 60 }, false),
                                       new TableCell(new Label { Text = FENSABEX_XLINE_Defaults.FIXED_LAYER, TextColor = FENSABEX_XLINE_Tokens.TextColor, VerticalAlignment = VerticalAlignment.Center }, true)) }
            };

            TableLayout rowPick = new TableLayout
            {
                Spacing = new Eto.Drawing.Size(6, 0),
                Rows = { new TableRow(
                    new TableCell(new Label { Text = "현재색상", TextColor = FENSABEX_XLINE_Tokens.TextColor, VerticalAlignment = VerticalAlignment.Center, Width = 60 }, false),
                    new TableCell(pnColor, false),
                    new TableCell(btnColorReset, false),
                    new TableCell(btnColor, false),
                    new TableCell(null, true)) }
            };

            TableLayout rowLength = new TableLayout
            {
                Spacing = new Eto.Drawing.Size(6, 0),
                Rows = { new TableRow(new TableCell(new Label { Text = "길이", TextColor = FENSABEX_XLINE_Tokens.TextColor, VerticalAlignment = VerticalAlignment.Center, Width = 60 }, false),
                                       new TableCell(txtLength, true)) }
            };

            TableLayout rowButtons = new TableLayout
            {
                Spacing = new Eto.Drawing.Size(8, 0),
                Rows = { new TableRow(new TableCell(null, true),
                                       new TableCell(btnDraw, false),
                                       new TableCell(btnErase, false),
                                       new TableCell(btnCancel, false),
                                       new TableCell(null, true)) }
            };

            TableLayout outer = new TableLayout
            {
                Spacing = new Eto.Drawing.Size(0, 10),
                Padding = new Eto.Drawing.Padding(0)
            };
            outer.Rows.Add(new TableRow(rowColor));
            outer.Rows.Add(new TableRow(rowPick));
            outer.Rows.Add(new TableRow(rowLength));
            outer.Rows.Add(new TableRow(new Panel { Height = 6 }));
            outer.Rows.Add(new TableRow(rowButtons));
            // A final scaling row takes up spare height so the rows above stay packed at the top.
            outer.Rows.Add(new TableRow { ScaleHeight = true });

            Content = outer;
        }

        private void WireEvents()
        {
            btnColorReset.Click += OnResetColor;
            btnColor.Click += OnPickColor;
            btnDraw.Click += OnDraw;
            btnErase.Click += OnErase;
            btnCancel.Click += OnCancel;
        }

        // ----------------------------------------------------------- color actions

        private void OnPickColor(object s, EventArgs e)
        {
            try
            {
                // The color picker starts from what the preview shows: the layer color (or cyan)
                // for BYLAYER, otherwise the decoded hex value.
                System.Drawing.Color cur = FENSABEX_XLINE_ColorCodec.IsByLayer(opt.Color)
                    ? CurrentLayerColorOrFallback() : FENSABEX_XLINE_ColorCodec.FromHex(opt.Color);

                // If the picker is dismissed, opt.Color and the preview are left unchanged.
                if (Rhino.UI.Dialogs.ShowColorDialog(ref cur))
                {
                    opt.Color = FENSABEX_XLINE_ColorCodec.ToHex(cur);
                    pnColor.BackgroundColor = FENSABEX_XLINE_ColorCodec.ToEto(cur);
                }
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine("[FENSABEX_XLINE] 색상 피커 오류: " + ex.Message);
                RhinoApp.WriteLine("[FENSABEX_XLINE] 기본 라인 색상을 유지합니다.");
            }
        }

        private void OnResetColor(object s, EventArgs e)
        {
            try
            {
                // Only the token changes; the layer's own color is not edited, and the preview
                // switches to show it.
                opt.Color = "BYLAYER";
                pnColor.BackgroundColor = FENSABEX_XLINE_ColorCodec.ToEto(CurrentLayerColorOrFallback());
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine("[FENSABEX_XLINE] 색상 초기화 오류: " + ex.Message);
                RhinoApp.WriteLine("[FENSABEX_XLINE] BYLAYER로 복원합니다.");
            }
        }

        private System.Drawing.Color CurrentLayerColorOrFallback()
        {
            try
            {
                // -1 is returned when the path is not found, which triggers the cyan fallback, the
                // same color the helper gives a newly created layer.
                int idx = doc.Layers.FindByFullPath(FENSABEX_XLINE_Defaults.FIXED_LAYER, -1);
                if (idx < 0) return System.Drawing.Color.Cyan;
                return doc.Layers[idx].Color;
            }
            catch { return System.Drawing.Color.Cyan; }
        }

        private Eto.Drawing.Color ColorPreviewColor()
        {
            if (FENSABEX_XLINE_ColorCodec.IsByLayer(opt.Color))
                return FENSABEX_XLINE_ColorCodec.ToEto(CurrentLayerColorOrFallback());
            return FENSABEX_XLINE_ColorCodec.ToEto(FENSABEX_XLINE_ColorCodec.FromHex(opt.Color));
        }

        // ----------------------------------------------------------- length action

        private bool TryCommitLength()
        {
            double v;
            // NumberStyles.Float with the invariant culture accepts "2.5" or "1e3" but rejects
            // "1,000" and "2,5"; zero and negative values also fail.
            if (!double.TryParse((txtLength.Text ?? "").Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v) || v <= 0)
            {
                MessageBox.Show("길이는 0보다 큰 숫자여야 합니다.", "FENSABEX_XLINE", MessageBoxType.Warning);
                return false;
            }
            // opt.Length changes only after a successful parse, so a rejected entry leaves the
            // previous length in place.
            opt.Length = v;
            return true;
        }

        private void OnDraw(object s, EventArgs e)
        {
            // On an invalid length the warning is shown and the dialog stays open for correction.
            if (!TryCommitLength()) return;
            userCancelled = false;
            outcome = FENSABEX_XLINE_DialogResult.Draw;
            // The Dialog<int> result is 1 for Draw, 2 for Erase and -1 for Cancel, though the
            // command reads Outcome instead.
            Close(1);
        }

        private void OnErase(object s, EventArgs e)
        {
            // Erase validates the length too, and a successful check stores it in opt.
            if (!TryCommitLength()) return;
            userCancelled = false;
            outcome = FENSABEX_XLINE_DialogResult.Erase;
            Close(2);
        }

        /// <summary>
        /// Cancel button or Esc: mark the dialog as cancelled and close.
        /// </summary>
        private void OnCancel(object s, EventArgs e)
        {
            userCancelled = true;
            outcome = FENSABEX_XLINE_DialogResult.Cancel;
            Close(-1);
        }
    }
}
