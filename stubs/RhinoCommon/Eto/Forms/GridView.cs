// Stand-in for Eto.Forms' GridView, its columns and cells, and bindings (not the real library).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;

namespace Eto.Forms
{
    public interface IIndirectBinding<T>
    {
        T GetValue(object dataItem);
        void SetValue(object dataItem, T value);
    }

    public class IndirectBinding<T> : IIndirectBinding<T>
    {
        readonly Func<object, T> get;
        readonly Action<object, T> set;
        internal IndirectBinding(Func<object, T> get, Action<object, T> set) { this.get = get; this.set = set; }
        public T GetValue(object dataItem) => get(dataItem);
        public void SetValue(object dataItem, T value) => set?.Invoke(dataItem, value);
    }

    public static class Binding
    {
        public static IndirectBinding<TValue> Property<T, TValue>(Expression<Func<T, TValue>> propertyExpression)
        {
            var getter = propertyExpression.Compile();
            return new IndirectBinding<TValue>(o => o is T t ? getter(t) : default, null);
        }
    }

    public abstract class Cell { }

    public class TextBoxCell : Cell
    {
        public IIndirectBinding<string> Binding { get; set; }
    }

    public class GridColumn
    {
        public Cell DataCell { get; set; }
        public string HeaderText { get; set; }
        public int Width { get; set; }
        public bool AutoSize { get; set; }
        public bool Editable { get; set; }
        public bool Resizable { get; set; } = true;
    }

    [Flags] public enum GridLines { Horizontal = 1 }

    public class GridView : Control
    {
        List<object> items = new List<object>();
        List<int> selected = new List<int>();

        public Collection<GridColumn> Columns { get; } = new Collection<GridColumn>();
        public bool AllowMultipleSelection { get; set; }
        public bool ShowHeader { get; set; } = true;
        public GridLines GridLines { get; set; }

        public IEnumerable<object> DataStore
        {
            get => items;
            set { items = value?.Cast<object>().ToList() ?? new List<object>(); selected.Clear(); }
        }

        public IEnumerable<object> SelectedItems => selected.Select(i => items[i]).ToList();
        public IEnumerable<int> SelectedRows => selected.ToList();

        public event EventHandler<EventArgs> SelectionChanged;

        string RowText(object item) => string.Join(" ", Columns.Select(c =>
            c.DataCell is TextBoxCell t && t.Binding != null ? t.Binding.GetValue(item) : null).Where(s => s != null));

        internal override string Describe() =>
            "GridView: " + string.Join(" | ", items.Select((it, i) => (selected.Contains(i) ? "*" : "") + (i + 1) + " " + RowText(it)));

        /// <summary>N=1,3 selects rows 1 and 3 (an empty value clears the selection).</summary>
        internal override bool SetText(string value)
        {
            var rows = new List<int>();
            foreach (var part in value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!int.TryParse(part.Trim(), out int r) || r < 1 || r > items.Count) return false;
                if (!rows.Contains(r - 1)) rows.Add(r - 1);
            }
            if (rows.Count > 1 && !AllowMultipleSelection) return false;
            selected = rows;
            SelectionChanged?.Invoke(this, EventArgs.Empty);
            return true;
        }
    }
}
