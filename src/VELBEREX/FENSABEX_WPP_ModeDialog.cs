using System;
using System.Drawing;
using Rhino;
using Rhino.UI;
using Eto.Forms;
using Eto.Drawing;

namespace VELBEREX
{
    /// <summary>
    /// The bool result is not read by the caller, which uses PickedMode, UserCancelled and
    /// MakeColor after ShowModal.
    /// </summary>
    public class FENSABEX_WPP_ModeDialog : Dialog<bool>
    {
        FENSABEX_WPP_Mode? pickedMode;
        bool userCancelled;
        System.Drawing.Color makeColor;
        Drawable drawableColor;

        public FENSABEX_WPP_Mode? PickedMode { get { return pickedMode; } }
        public bool UserCancelled { get { return userCancelled; } }
        public System.Drawing.Color MakeColor { get { return makeColor; } }

        public FENSABEX_WPP_ModeDialog()
        {
            // Starts as cancelled so any close other than a tile click reads as cancel. Only
            // CreateTile's handler clears it.
            this.userCancelled = true;
            this.Title = ql.sc.lL();
            this.Resizable = false;
            this.Padding = new Eto.Drawing.Padding(12);
            this.BackgroundColor = FENSABEX_WPP_DesignTokens.DialogBg;

            // Load the current MAKE colour so the row shows the user's pick.
            this.makeColor = FENSABEX_WPP_Config.LoadMakeColor();

            // Row 1: MAKE label followed by a clickable colour swatch.
            Control row1 = BuildRow1();

            // Row 2: three operation tiles.
            Control makeTile = CreateTile(FENSABEX_WPP_IconKind.Make, ql.sc.lm(), FENSABEX_WPP_Mode.Make);
            Control delTile = CreateTile(FENSABEX_WPP_IconKind.Del, ql.sc.lN(), FENSABEX_WPP_Mode.Del);
            Control frontTile = CreateTile(FENSABEX_WPP_IconKind.Front, ql.sc.ln(), FENSABEX_WPP_Mode.Front);

            var tilesPanel = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing = 12,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                Items =
                {
                    new StackLayoutItem(makeTile, VerticalAlignment.Center),
                    new StackLayoutItem(delTile, VerticalAlignment.Center),
                    new StackLayoutItem(frontTile, VerticalAlignment.Center)
                }
            };

            // Bottom close button. AbortButton lets Esc close too.
            var closeBtn = new Button { Text = ql.sc.n() };
            closeBtn.Click += OnCloseClicked;
            // Esc fires this button, which runs OnCloseClicked.
            this.AbortButton = closeBtn;

            this.Content = new StackLayout
            {
                Orientation = Orientation.Vertical,
                Spacing = 10,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                Items =
                {
                    new StackLayoutItem(row1, HorizontalAlignment.Center),
                    new StackLayoutItem(tilesPanel, HorizontalAlignment.Center),
                    new StackLayoutItem(closeBtn, HorizontalAlignment.Center)
                }
            };
        }

        // Build the row 1 panel: "MAKE" label, a colour swatch showing the
        // current MAKE colour and a button. Clicking the swatch or the button
        // opens a ColorDialog; the swatch redraws immediately with the new
        // pick and FENSABEX_WPP_Config persists it.
        Control BuildRow1()
        {
            // "MAKE" label first, swatch after.
            var makeLabel = new Label
            {
                Text = ql.sc.lO(),
                TextColor = FENSABEX_WPP_DesignTokens.TextColor,
                VerticalAlignment = VerticalAlignment.Center
            };

            // Small colour swatch, 36 x 24 px.
            drawableColor = new Drawable
            {
                Size = new Eto.Drawing.Size(36, 24)
            };
            drawableColor.Paint += OnDrawableColorPaint;

            // Two trigger elements both bound to OnColorTriggerClicked:
            // (a) a visible button so users know it is interactive,
            // (b) the drawable swatch via MouseUp.
            var colorButton = new Button { Text = ql.sc.lo() };
            colorButton.Click += (s, e) => OnColorTriggerClicked();

            // Eto Drawable does not always raise Click on empty surfaces, so
            // the swatch uses MouseUp.
            drawableColor.MouseUp += (s, e) =>
            {
                OnColorTriggerClicked();
            };

            return new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing = 8,
                VerticalContentAlignment = VerticalAlignment.Center,
                Items =
                {
                    new StackLayoutItem(makeLabel, VerticalAlignment.Center),
                    new StackLayoutItem(drawableColor, VerticalAlignment.Center),
                    new StackLayoutItem(colorButton, VerticalAlignment.Center)
                }
            };
        }

        // Paint the swatch with the current MAKE colour, then stroke a thin
        // black border so white colours stay visible on a white background.
        void OnDrawableColorPaint(object s, PaintEventArgs e)
        {
            DrawColorSwatch(e.Graphics);
        }

        void DrawColorSwatch(Eto.Drawing.Graphics g)
        {
            try
            {
                // Eto's FromArgb takes red, green, blue, alpha in that order, unlike the
                // alpha-first System.Drawing overload.
                g.FillRectangle(Eto.Drawing.Color.FromArgb(makeColor.R, makeColor.G, makeColor.B, makeColor.A), new Eto.Drawing.RectangleF(0, 0, 36, 24));

                // Thin black outline so white colours are still visible.
                using (var pen = new Eto.Drawing.Pen(Eto.Drawing.Colors.Black, 1f))
                {
                    // 35 x 24 would push a 1 px stroke past the right and bottom edges of the 36 x
                    // 24 swatch, so the outline is one pixel smaller.
                    g.DrawRectangle(pen, new Eto.Drawing.RectangleF(0, 0, 35, 23));
                }
            }
            catch (Exception ex)
            {
                FENSABEX_WPP_Config.Error(ql.sc.lP(), ex.Message);
            }
        }

        // Shared handler for the colour button and the drawable swatch.
        // Eto.Forms.ColorDialog exposes a Color property.
        // Upon OK: capture, persist, redraw swatch.
        void OnColorTriggerClicked()
        {
            try
            {
                var picker = new ColorDialog();
                picker.Color = Eto.Drawing.Color.FromArgb(makeColor.R, makeColor.G, makeColor.B, makeColor.A);

                // Cancel leaves the colour, the saved config and the swatch unchanged.
                if (picker.ShowDialog(this) != DialogResult.Ok) return;

                // Capture BEFORE we do anything else.
                var newCol = picker.Color;

                // In-memory first, persist second, repaint third.
                var r = newCol.Rb;
                var g = newCol.Gb;
                var b = newCol.Bb;
                // Rebuilt from the byte channels with three-argument FromArgb, so the stored
                // colour is always opaque (alpha 255).
                makeColor = System.Drawing.Color.FromArgb(r, g, b);

                // Persist so the choice survives session restart.
                FENSABEX_WPP_Config.SaveMakeColor(makeColor);

                // Force repaint so the swatch reflects the new pick now.
                drawableColor.Invalidate();
            }
            catch (Exception ex)
            {
                FENSABEX_WPP_Config.Error(ql.sc.lp(), ex.Message);
            }
        }

        // Tile: icon button with a caption underneath.
        Control CreateTile(FENSABEX_WPP_IconKind kind, string label, FENSABEX_WPP_Mode mode)
        {
            var btn = new FENSABEX_WPP_IconButton(kind);
            btn.Clicked += (s, e) =>
            {
                // Fields are set before Close because the caller reads them after ShowModal
                // returns.
                userCancelled = false;
                pickedMode = mode;
                Close(true);
            };

            var caption = new Label
            {
                Text = label,
                TextColor = FENSABEX_WPP_DesignTokens.TextColor,
                TextAlignment = TextAlignment.Center
            };

            return new StackLayout
            {
                Orientation = Orientation.Vertical,
                Spacing = 2,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                Items =
                {
                    new StackLayoutItem(btn, HorizontalAlignment.Center),
                    new StackLayoutItem(caption, HorizontalAlignment.Center)
                }
            };
        }

        void OnCloseClicked(object s, EventArgs e)
        {
            userCancelled = true;
            pickedMode = null;
            Close(false);
        }
    }
}
