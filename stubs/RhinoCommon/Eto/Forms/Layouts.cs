// Stand-in for Eto.Forms' layouts and containers (not the real library): they keep their controls in layout order.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Eto.Drawing;

namespace Eto.Forms
{
    public enum Orientation { Horizontal, Vertical }
    public enum HorizontalAlignment { Left, Center, Right, Stretch }
    public enum VerticalAlignment { Top, Center }

    public class StackLayoutItem
    {
        public StackLayoutItem() { }
        public StackLayoutItem(Control control, bool expand = false) { Control = control; Expand = expand; }
        public StackLayoutItem(Control control, HorizontalAlignment? alignment, bool expand = false) : this(control, expand) { }
        public StackLayoutItem(Control control, VerticalAlignment? alignment, bool expand = false) : this(control, expand) { }
        public Control Control { get; set; }
        public bool Expand { get; set; }
        public static implicit operator StackLayoutItem(Control control) => new StackLayoutItem(control);
    }

    public class StackLayout : Container
    {
        public Orientation Orientation { get; set; } = Orientation.Vertical;
        public int Spacing { get; set; }
        public HorizontalAlignment HorizontalContentAlignment { get; set; }
        public VerticalAlignment VerticalContentAlignment { get; set; }
        public Collection<StackLayoutItem> Items { get; } = new Collection<StackLayoutItem>();
        internal override IEnumerable<Control> Children => Items.Where(i => i?.Control != null).Select(i => i.Control);
    }

    /// <summary>Rows of controls, kept as one list in the order they were added.</summary>
    public class DynamicLayout : Container
    {
        readonly List<Control> controls = new List<Control>();
        public Size Spacing { get; set; }

        public void Add(Control control, bool? xscale = null, bool? yscale = null) { if (control != null) controls.Add(control); }
        public void AddRow(params Control[] controls) { foreach (var c in controls ?? new Control[0]) Add(c); }
        public void AddCentered(Control control, Padding? padding = null, Size? spacing = null, bool? xscale = null, bool? yscale = null, bool horizontalCenter = true, bool verticalCenter = true) => Add(control);
        public void AddSpace() { }
        internal override IEnumerable<Control> Children => controls;
    }

    public class TableCell
    {
        public TableCell() { }
        public TableCell(Control control, bool scaleWidth = false) { Control = control; ScaleWidth = scaleWidth; }
        public Control Control { get; set; }
        public bool ScaleWidth { get; set; }
        public static implicit operator TableCell(Control control) => new TableCell(control);
    }

    public class TableRow
    {
        public TableRow() { }
        public TableRow(params TableCell[] cells) { foreach (var c in cells ?? new TableCell[0]) Cells.Add(c); }
        public Collection<TableCell> Cells { get; } = new Collection<TableCell>();
        public bool ScaleHeight { get; set; }
    }

    public class TableLayout : Container
    {
        public TableLayout() { }
        public TableLayout(params TableRow[] rows) { foreach (var r in rows ?? new TableRow[0]) Rows.Add(r); }
        public Collection<TableRow> Rows { get; } = new Collection<TableRow>();
        public Size Spacing { get; set; }
        internal override IEnumerable<Control> Children =>
            Rows.Where(r => r != null).SelectMany(r => r.Cells).Where(c => c?.Control != null).Select(c => c.Control);
    }

    public enum BorderType { Line = 1 }

    public class Scrollable : Panel
    {
        public BorderType Border { get; set; }
        public bool ExpandContentWidth { get; set; } = true;
        public bool ExpandContentHeight { get; set; } = true;
    }

    public class GroupBox : Panel
    {
        public string Text { get; set; } = "";
        internal override string Describe() => Text.Length == 0 ? null : "    " + Text + ":";
        internal override bool IsNumbered => false;
    }
}
