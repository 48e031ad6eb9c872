// Stand-in for Eto.Forms' Control, Container, Panel, Label, Button and Drawable (not the real library): plain objects, nothing is drawn on a screen.
using System;
using System.Collections.Generic;
using System.Linq;
using Eto.Drawing;

namespace Eto.Forms
{
    [Flags] public enum Keys { None = 0, Shift = 0x10000 }

    /// <summary>No keys are held on the stand-in command line.</summary>
    public static class Keyboard
    {
        public static Keys Modifiers => Keys.None;
    }

    public class MouseEventArgs : EventArgs
    {
        public MouseEventArgs(PointF location) { Location = location; }
        public PointF Location { get; }
    }

    public class Control : IDisposable
    {
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public int Width { get => Size.Width; set => Size = new Size(value, Size.Height); }
        public int Height { get => Size.Height; set => Size = new Size(Size.Width, value); }
        public virtual Size Size { get; set; } = new Size(-1, -1);
        public Color BackgroundColor { get; set; }
        public string ToolTip { get; set; }

        public event EventHandler<MouseEventArgs> MouseDown, MouseUp, MouseDoubleClick;
        /// <summary>Nothing hovers over a control on the command line.</summary>
        public event EventHandler<MouseEventArgs> MouseEnter { add { } remove { } }
        public event EventHandler<MouseEventArgs> MouseLeave { add { } remove { } }

        public void Invalidate(bool invalidateChildren = true) { }
        public void Focus() { }
        public void Dispose() { }

        /// <summary>The controls inside this one, in layout order.</summary>
        internal virtual IEnumerable<Control> Children => Enumerable.Empty<Control>();

        /// <summary>The text that the stand-in prints for this control, or null for a control that is not listed.</summary>
        internal virtual string Describe() => HasMouse ? EtoTypeName + (ToolTip != null ? ": " + ToolTip : "") : null;

        /// <summary>The name of the Eto type that the control is or derives from.</summary>
        internal string EtoTypeName
        {
            get
            {
                var t = GetType();
                while (t.Namespace != typeof(Control).Namespace) t = t.BaseType;
                return t.Name;
            }
        }

        /// <summary>Whether the control is numbered (labels are listed for reading only).</summary>
        internal virtual bool IsNumbered => Describe() != null;

        internal bool HasMouse => MouseDown != null || MouseUp != null || MouseDoubleClick != null;

        /// <summary>A click on the control: N on the stand-in command line.</summary>
        internal virtual bool Activate()
        {
            if (!HasMouse) return false;
            var at = new PointF(Math.Max(Width, 0) / 2f, Math.Max(Height, 0) / 2f);
            MouseDown?.Invoke(this, new MouseEventArgs(at));
            MouseUp?.Invoke(this, new MouseEventArgs(at));
            if (MouseDown == null && MouseUp == null) MouseDoubleClick?.Invoke(this, new MouseEventArgs(at));
            return true;
        }

        /// <summary>N=value on the stand-in command line.</summary>
        internal virtual bool SetText(string value) => false;
    }

    public abstract class Container : Control
    {
        public Padding Padding { get; set; }
    }

    public class Panel : Container
    {
        public Control Content { get; set; }
        internal override IEnumerable<Control> Children => Content == null ? Enumerable.Empty<Control>() : new[] { Content };
    }

    public enum TextAlignment { Center = 1 }
    public enum WrapMode { Word = 1, Character = 2 }

    public abstract class TextControl : Control
    {
        public virtual string Text { get; set; } = "";
        public Color TextColor { get; set; }
        public Font Font { get; set; }
    }

    public class Label : TextControl
    {
        public TextAlignment TextAlignment { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }
        public WrapMode Wrap { get; set; } = WrapMode.Word;
        internal override string Describe() => HasMouse ? "Label: " + Text : "    " + Text;
        internal override bool IsNumbered => HasMouse;
    }

    public class Button : TextControl
    {
        public event EventHandler<EventArgs> Click;
        internal override string Describe() => "Button: " + Text;
        internal override bool Activate() { Click?.Invoke(this, EventArgs.Empty); return true; }
    }

    public class PaintEventArgs : EventArgs
    {
        public PaintEventArgs(Graphics graphics) { Graphics = graphics; }
        public Graphics Graphics { get; }
    }

    /// <summary>Painted once when its window opens (see DialogDriver); listed, like any control, when it has mouse handlers.</summary>
    public class Drawable : Panel
    {
        public event EventHandler<PaintEventArgs> Paint;
        protected virtual void OnPaint(PaintEventArgs e) => Paint?.Invoke(this, e);
        internal void RaisePaint() => OnPaint(new PaintEventArgs(new Graphics()));
    }

    public class ImageView : Control
    {
        public Image Image { get; set; }
    }
}
