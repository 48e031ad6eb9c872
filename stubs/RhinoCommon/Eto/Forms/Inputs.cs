// Stand-in for Eto.Forms' input controls (not the real library): text boxes, check and radio buttons, steppers and lists.
// Setting a value from code or from the stand-in command line raises the event that Eto raises for it.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace Eto.Forms
{
    public class TextBox : TextControl
    {
        string text = "";
        public event EventHandler<EventArgs> TextChanged;
        public bool ReadOnly { get; set; }
        public string PlaceholderText { get; set; }
        public void SelectAll() { }

        public override string Text
        {
            get => text;
            set { value ??= ""; if (value == text) return; text = value; TextChanged?.Invoke(this, EventArgs.Empty); }
        }

        internal override string Describe() => "TextBox: " + Text + (ReadOnly ? " (read-only)" : "");
        internal override bool SetText(string value) { if (ReadOnly) return false; Text = value; return true; }
    }

    /// <summary>Radio buttons made with the same controller form one group: checking one unchecks the others.</summary>
    public class RadioButton : TextControl
    {
        readonly List<RadioButton> group;
        bool isChecked;
        public event EventHandler<EventArgs> CheckedChanged;

        public RadioButton(RadioButton controller = null)
        {
            group = controller?.group ?? new List<RadioButton>();
            group.Add(this);
        }

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (value == isChecked) return;
                isChecked = value;
                if (value)
                    foreach (var other in group.Where(r => r != this)) other.Checked = false;
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal override string Describe() => "RadioButton (" + (Checked ? "o" : " ") + ") " + Text;
        internal override bool Activate() { Checked = true; return true; }
    }

    public class NumericStepper : Control
    {
        double value;
        public double MinValue { get; set; } = double.MinValue;
        public double MaxValue { get; set; } = double.MaxValue;
        public double Increment { get; set; } = 1;

        public double Value
        {
            get => value;
            set => this.value = Math.Max(MinValue, Math.Min(MaxValue, value));
        }

        internal override string Describe() => "NumericStepper: " + Value.ToString(CultureInfo.InvariantCulture);
        internal override bool SetText(string text)
        {
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double v)) return false;
            Value = v;
            return true;
        }
    }

    public class ListItem
    {
        public string Text { get; set; }
        public override string ToString() => Text;
    }

    public class ListItemCollection : Collection<ListItem>
    {
        public void Add(string text) => Add(new ListItem { Text = text });
    }

    /// <summary>The lists: N=value selects the item whose text is value, or else item number value (from 1).</summary>
    public abstract class ListControl : Control
    {
        int selectedIndex = -1;
        public event EventHandler<EventArgs> SelectedIndexChanged;
        public ListItemCollection Items { get; } = new ListItemCollection();
        public object SelectedValue => SelectedIndex >= 0 && SelectedIndex < Items.Count ? Items[SelectedIndex] : null;

        public int SelectedIndex
        {
            get => selectedIndex;
            set { if (value == selectedIndex) return; selectedIndex = value; SelectedIndexChanged?.Invoke(this, EventArgs.Empty); }
        }

        internal override string Describe() =>
            EtoTypeName + ": " + string.Join(" | ", Items.Select((it, i) => (i == SelectedIndex ? "*" : "") + (i + 1) + " " + it.Text));

        internal override bool SetText(string value)
        {
            int i = Items.ToList().FindIndex(it => it.Text == value);
            if (i < 0) i = Items.ToList().FindIndex(it => string.Equals(it.Text, value, StringComparison.OrdinalIgnoreCase));
            if (i < 0 && int.TryParse(value, out int n) && n >= 1 && n <= Items.Count) i = n - 1;
            if (i < 0) return false;
            SelectedIndex = i;
            return true;
        }
    }

    public class DropDown : ListControl { }
    public class ListBox : ListControl { }

    public class RadioButtonList : ListControl
    {
        public Orientation Orientation { get; set; }
    }
}
