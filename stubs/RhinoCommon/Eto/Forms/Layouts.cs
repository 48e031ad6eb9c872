// Stand-in for Eto.Forms' layouts (not the real library): they keep their controls in layout order.
using System.Collections.Generic;
using System.Linq;
using Eto.Drawing;

namespace Eto.Forms
{
    public enum Orientation { Horizontal, Vertical }
    public enum HorizontalAlignment { Left, Center, Right, Stretch }
    public enum VerticalAlignment { Top, Center, Bottom, Stretch }

    public class StackLayoutItem
    {
        public StackLayoutItem() { }
        public StackLayoutItem(Control control, bool expand = false) { Control = control; Expand = expand; }
        public Control Control { get; set; }
        public bool Expand { get; set; }
        public static implicit operator StackLayoutItem(Control control) => new StackLayoutItem(control);
    }

    public class StackLayout : Container
    {
        public Orientation Orientation { get; set; } = Orientation.Vertical;
        public int Spacing { get; set; }
        public List<StackLayoutItem> Items { get; } = new List<StackLayoutItem>();
        internal override IEnumerable<Control> Children => Items.Where(i => i?.Control != null).Select(i => i.Control);
    }

    public class DynamicLayout : Container
    {
        readonly List<Control> controls = new List<Control>();
        public Size Spacing { get; set; }

        public void Add(Control control, bool? xscale = null, bool? yscale = null) { if (control != null) controls.Add(control); }
        public void AddCentered(Control control) => Add(control);
        internal override IEnumerable<Control> Children => controls;
    }
}
