/*
 * A fixed 62×49 drawable button that fills its whole area in one colour chosen by state (disabled,
 * pressed or idle). When active, it also draws an icon through FENSABEX_EM_IconPainter in a
 * centred square. Mouse handlers are attached only for active buttons. A press arms the button,
 * and the release disarms it, repaints it and raises Clicked if it was armed.
 */
using System;
using Eto.Drawing;
using Eto.Forms;
using Rhino;

namespace VELBEREX
{
    public class FENSABEX_EM_IconButton : Drawable
    {

        // === 状態 → 色 ===
        private static readonly Color IdleBg        = Colors.Black;
        private static readonly Color PressedBg     = Colors.White;
        /// <summary>
        /// Parsed once when the type is first used, from a ql.sc string.
        /// </summary>
        private static readonly Color DisabledBg    = Color.Parse(ql.sc.bJ());

        private readonly bool _isActive;
        private readonly FENSABEX_EM_IconKind _kind;
        /// <summary>
        /// Set on mouse down and cleared on mouse up. It selects PressedBg while held and gates
        /// whether the release raises Clicked.
        /// </summary>
        private bool _armed;

        public event EventHandler Clicked;

        public FENSABEX_EM_IconButton(bool isActive, FENSABEX_EM_IconKind kind)
        {
            _isActive = isActive;
            _kind = kind;
            this.Size = new Size(62, 49);

            // An inactive button never subscribes, so it can never arm, show the pressed colour or
            // raise Clicked.
            if (_isActive)
            {
                this.MouseDown += OnMouseDown;
                this.MouseUp += OnMouseUp;
            }
        }

        private void OnMouseDown(object s, MouseEventArgs e)
        {
            _armed = true;
            this.Invalidate();
        }

        private void OnMouseUp(object s, MouseEventArgs e)
        {
            // The flag is captured before clearing so the repaint shows the idle colour while the
            // click still fires for a matching press.
            bool wasArmed = _armed;
            _armed = false;
            this.Invalidate();
            if (wasArmed)
            {
                Clicked?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
                var g = e.Graphics;

                // 全面塗りを 1 回行う（二重 FillRect はアンチエイリアスのにじみ原因になる）
                Color bg;
                // Disabled takes precedence over pressed, then idle.
                if (!_isActive) bg = DisabledBg;
                else if (_armed) bg = PressedBg;
                else bg = IdleBg;
                g.FillRectangle(bg, new RectangleF(0, 0, this.Width, this.Height));

                // An inactive button shows only the flat disabled fill, with no icon.
                if (!_isActive)
                {
                    return;
                }

                // Drawable は OnPaint 時点で既にクライアント原点 (0,0) から描かれるため
                // ズレの補正は不要。アイコン描画矩形をパディング分だけ縮める。
                float pad = 6f;
                float availW = this.Width - pad * 2f;
                float availH = this.Height - pad * 2f;
                // The icon is a square sized to the smaller padded side. At 62×49 with pad 6:
                // availW 50, availH 37, size 37, offX (62−37)/2 = 12.5, offY (49−37)/2 = 6.
                float size = Math.Min(availW, availH);
                float offX = (this.Width - size) / 2f;
                float offY = (this.Height - size) / 2f;

                RectangleF iconBounds = new RectangleF(offX, offY, size, size);
                FENSABEX_EM_IconPainter.Paint(g, iconBounds, _kind);
            }
            catch (Exception ex)
            {
                // Paint errors are reported through FENSABEX_EM_Config.Error instead of escaping
                // the paint handler.
                FENSABEX_EM_Config.Error(ql.sc.bi(), ex.Message);
            }
        }
    }
}
