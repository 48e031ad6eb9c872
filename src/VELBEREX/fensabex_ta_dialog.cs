/*
 * Shows a fixed-size 3×3 grid of cells, one per TextJustification, and records which one the user
 * clicks. Each cell is a Drawable that paints only its own slice of one large glyph centred on the
 * whole grid, so the nine cells together show a single skewed, shadowed glyph. Hovering a cell
 * brightens its background. Clicking a cell stores its justification in SelectedJustification and
 * closes the dialog; the close button closes it with null instead, so callers read the property
 * after the dialog returns and treat null as cancelled.
 */
using System;
using System.IO;
using Rhino;
using Rhino.Commands;
using Rhino.UI;
using Eto.Forms;
using Eto.Drawing;
using Rhino.Geometry;
using VELBEREX.Json;
using Localization = VELBEREX.Json.Localization;

namespace VELBEREX
{
    public class FENSABEX_TA_Dialog : Dialog
    {
        /// <summary>
        /// Stays null until a cell is clicked, and the close button sets it back to null.
        /// </summary>
        public TextJustification? SelectedJustification { get; private set; } = null;

        /// <summary>
        /// Indexed as [row, col]: rows run top, middle, bottom and columns left, centre, right, so
        /// a cell's place in the grid matches the justification it returns.
        /// </summary>
        private readonly TextJustification[,] layout = new TextJustification[,]
        {
            { TextJustification.TopLeft, TextJustification.TopCenter, TextJustification.TopRight },
            { TextJustification.MiddleLeft, TextJustification.MiddleCenter, TextJustification.MiddleRight },
            { TextJustification.BottomLeft, TextJustification.BottomCenter, TextJustification.BottomRight }
        };

        /// <summary>
        /// Pixel size of one cell; the paint code also derives the full grid from it, 270 × 180.
        /// </summary>
        const int cellWidth = 90;
        const int cellHeight = 60;

        public FENSABEX_TA_Dialog()
        {
            Title = Localization.FensabexTaCommandName;
            Resizable = false;

            // 3×3 のセル（行 = 上/中/下、列 = 左/中央/右）
            var grid = new TableLayout();
            for (int row = 0; row < 3; row++)
            {
                var tableRow = new TableRow();
                for (int col = 0; col < 3; col++)
                    tableRow.Cells.Add(new TableCell(CreateCell(row, col, layout[row, col])));
                grid.Rows.Add(tableRow);
            }

            var closeButton = new Button { Text = ql.sc.n() };
            closeButton.Click += OnCloseButtonClick;
            // As the AbortButton, this button's handler also runs when the dialog is dismissed
            // with the Escape key.
            AbortButton = closeButton;

            Content = new StackLayout { Padding = 10, Spacing = 10, Items = { grid, closeButton } };
        }

        private Eto.Forms.Control CreateCell(int row, int col, TextJustification justification)
        {
            var drawable = new Drawable
            {
                Size = new Size(cellWidth, cellHeight),
                BackgroundColor = Color.FromArgb(90, 90, 90, 255)
            };

            // Each cell's lambdas capture their own copy of this flag, so hovering one cell leaves
            // the others unchanged.
            bool hovered = false;

            drawable.Paint += (s, e) =>
            {
                try
                {
                    var g = e.Graphics;

                    // 背景: hoveredなら明るく
                    var bgColor = hovered ? Color.FromArgb(120, 120, 120, 255) : Color.FromArgb(90, 90, 90, 255);
                    // The cell is filled on every paint so that the hover colour shows once
                    // Invalidate triggers a repaint.
                    g.FillRectangle(bgColor, 0, 0, cellWidth, cellHeight);

                    // グリッド全体のサイズ
                    int gridWidth = cellWidth * 3;
                    int gridHeight = cellHeight * 3;

                    // テキストを描画
                    var font = new Font(Localization.FontFamilyName, 108, FontStyle.Bold);
                    string text = Localization.FontGlyph;

                    // フォント文字の見た目のバウンドを測る
                    var textSize = g.MeasureString(font, text);

                    // セル中央座標に補正オフセットを引く
                    float pathCenterX = (gridWidth - textSize.Width) / 2f;
                    // These give the top-left corner at which the text would sit centred in the
                    // whole grid; for example, text 100 px wide gives (270 − 100) / 2 = 85.
                    float pathCenterY = (gridHeight - textSize.Height) / 2f;

                    // Each cell draws in its own coordinates, so the grid position is shifted by
                    // the cell's offset: in column 2, 85 − 180 = −95, which shows only the right
                    // part of the glyph.
                    float drawX = pathCenterX - col * cellWidth;
                    float drawY = pathCenterY - row * cellHeight;

                    // The clip keeps glyph parts that fall outside this cell from being drawn.
                    g.SetClip(new RectangleF(0, 0, cellWidth, cellHeight));

                    // 描画
                    float centerX = gridWidth / 2f - col * cellWidth;
                    // This is the grid centre in this cell's coordinates; for the middle cell it
                    // is (135 − 90, 90 − 60) = (45, 30), the cell's own centre.
                    float centerY = gridHeight / 2f - row * cellHeight;

                    Color baseColor = Color.FromArgb(125, 216, 125, 255);
                    Color shadowColor = Color.FromArgb(30, 30, 30, 255);

                    // 影
                    g.SaveTransform();
                    g.TranslateTransform(centerX, centerY); // 回転中心を移動
                    float skewAngleRadians = (float)(15.0f * Math.PI / 180.0);
                    float tanSkew = (float)Math.Tan(skewAngleRadians);
                    // The skew and scale are applied between a move to the grid centre and a move
                    // back, so they pivot on the same point in every cell and the slices still
                    // line up.
                    g.MultiplyTransform(Eto.Drawing.Matrix.Create(
                        1f, 0f,
                        -tanSkew, 1f,
                        0f, 0f));
                    g.ScaleTransform(0.85f, 1.15f);
                    /*
                     * 縦横比を変更するスケーリング処理
                     * 引数の0.85は横方向、1.15は縦方向の変更率
                     */
                    g.TranslateTransform(-centerX, -centerY); // 元に戻す
                    // The shadow is drawn 2 px down and right before the main text, so the text
                    // covers most of it.
                    g.DrawText(font, shadowColor, drawX + 2, drawY + 2, text);
                    g.DrawText(font, baseColor, drawX, drawY, text);
                    // Restoring the transform keeps the frame rectangle drawn upright and
                    // unscaled.
                    g.RestoreTransform();

                    // セル枠
                    g.DrawRectangle(Colors.Black, 0, 0, cellWidth - 1, cellHeight - 1);
                }
                catch (Exception ex)
                {
                    // Errors while painting are written to the Rhino command line instead of being
                    // thrown out of the paint handler.
                    RhinoApp.WriteLine(Localization.FensabexTaErrorProcessingCell + ex.Message);
                }
            };

            drawable.MouseEnter += (s, e) =>
            {
                hovered = true;
                drawable.Invalidate();
            };
            drawable.MouseLeave += (s, e) =>
            {
                hovered = false;
                drawable.Invalidate();
            };
            drawable.MouseDown += (s, e) =>
            {
                try
                {
                    SelectedJustification = justification;
                    this.Close();
                }
                catch (Exception ex)
                {
                    RhinoApp.WriteLine(Localization.FensabexTaErrorSelectingCell + ex.Message);
                }
            };

            // The tooltip shows the enum member's name, such as TopLeft.
            drawable.ToolTip = justification.ToString();

            return drawable;
        }

        private void OnCloseButtonClick(object s, EventArgs e)
        {
            try
            {
                // キャンセル扱いでnullを返す
                SelectedJustification = null;
                this.Close();
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine(Localization.FensabexTaErrorOnCloseFailed + ex.Message);
            }
        }
    }
}
