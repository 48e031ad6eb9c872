/*
 * A fixed-size Eto Drawable acts as a button for one command row. Active buttons paint a solid
 * background, then ask FENSABEX_BM_IconPainter to draw the glyph in a centred square. A press on
 * an active button ends in a Clicked event. Inactive buttons only paint a flat colour and react to
 * nothing.
 */
using System;
using Eto.Drawing;
using Eto.Forms;

namespace VELBEREX
{
  // Active rows: 62×49 Drawable filled black that paints the IconKind glyph (inset 6 px);
  // while pressed it fills white. Inactive rows: solid InactiveFill 62×49, no painting,
  // no behaviour. Disabled state never uses opacity.
  public class FENSABEX_BM_IconButton : Drawable
  {
    private static readonly Color BlackFill = Colors.Black;
    private static readonly Color WhiteFill = Colors.White;
    private static readonly Color InactiveFill = Color.Parse("#FFC8D4");

    private readonly bool _isActive;
    private readonly FENSABEX_BM_IconKind _kind;
    /// <summary>
    /// Set only by MouseDown on an active button and cleared by the next MouseUp; it picks the
    /// white fill while held.
    /// </summary>
    private bool _pressed;

    public event EventHandler Clicked;

    public FENSABEX_BM_IconButton(bool isActive, FENSABEX_BM_IconKind kind)
    {
      _isActive = isActive;
      _kind = kind;
      // Fixed at 62×49. OnPaint reads Width and Height, so the icon square is derived from this
      // size.
      Size = new Size(62, 49);
      // Inactive buttons never attach handlers, so _pressed stays false and Clicked is never
      // raised.
      if (_isActive)
      {
        MouseDown += (s, e) => { _pressed = true; Invalidate(); };
        MouseUp += (s, e) =>
        {
          // The flag is captured before clearing, so Clicked fires only when a MouseDown on this
          // control came before the release.
          bool wasPressed = _pressed;
          _pressed = false;
          Invalidate();
          if (wasPressed)
            Clicked?.Invoke(this, EventArgs.Empty);
        };
      }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      try
      {
        base.OnPaint(e);
        var g = e.Graphics;
        Color fill;
        if (_isActive)
        {
          if (_pressed) fill = WhiteFill;
          else fill = BlackFill;
        }
        else
          fill = InactiveFill;
        // The whole bounds are filled first, so the glyph is drawn over an opaque background.
        g.FillRectangle(fill, new RectangleF(0, 0, Width, Height));

        // only active rows paint the icon.
        if (!_isActive)
          return;

        const float inset = 6f;
        float innerW = Width - 2f * inset;
        float innerH = Height - 2f * inset;
        // A square is used so glyphs are not stretched. For 62×49: innerW 50, innerH 37, s 37, ox
        // 12.5, oy 6, giving the square (12.5, 6, 37, 37).
        float s = Math.Min(innerW, innerH);
        float ox = (Width - s) / 2f;
        float oy = (Height - s) / 2f;
        var rect = new RectangleF(ox, oy, s, s);
        FENSABEX_BM_IconPainter.Paint(g, rect, _kind);
      }
      catch (Exception ex)
      {
        // Paint errors are logged instead of thrown, so one failing button does not break the
        // dialog's redraw.
        FENSABEX_BM_Config.Error(nameof(OnPaint), ex.Message);
      }
    }
  }
}
