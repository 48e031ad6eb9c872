// Stand-in for Eto.Forms' Control, Container and Panel (not the real library): plain objects, nothing is drawn on a screen.
using System;
using System.Collections.Generic;
using System.Linq;
using Eto.Drawing;

namespace Eto.Forms
{
    public class Control
    {
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public int Width { get => Size.Width; set => Size = new Size(value, Size.Height); }
        public int Height { get => Size.Height; set => Size = new Size(Size.Width, value); }
        public virtual Size Size { get; set; } = new Size(-1, -1);
        public Color BackgroundColor { get; set; }
        public string ToolTip { get; set; }
        public string ID { get; set; }
        public object Tag { get; set; }

        /// <summary>The controls inside this one, in layout order.</summary>
        internal virtual IEnumerable<Control> Children => Enumerable.Empty<Control>();

        /// <summary>The text that the stand-in prints for this control, or null for a control that is not listed.</summary>
        internal virtual string Describe() => null;

        /// <summary>Whether the control is numbered (labels are listed for reading only).</summary>
        internal virtual bool IsNumbered => Describe() != null;

        /// <summary>A click on the control: N on the stand-in command line.</summary>
        internal virtual bool Activate() => false;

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

    public abstract class TextControl : Control
    {
        public virtual string Text { get; set; } = "";
        public Color TextColor { get; set; }
    }

    public class Label : TextControl
    {
        internal override string Describe() => "    " + Text;
        internal override bool IsNumbered => false;
    }

    public class Button : TextControl
    {
        public event EventHandler<EventArgs> Click;
        internal override string Describe() => "Button: " + Text;
        internal override bool Activate() { Click?.Invoke(this, EventArgs.Empty); return true; }
    }
}
