/*
 * Lists the names of one slot's items and returns the chosen item as Result, or null on CANCEL or
 * when closed another way. Rows are added in the same order as slot.Items, so the list index maps
 * straight back to an item. Both a selection change and a double click close the dialog with that
 * item.
 */
using Eto.Drawing;
using Eto.Forms;
using System;

namespace VELBEREX
{
    // FENSABEX-MakeLayer: スロット内の項目（レイヤ）選択ダイアログ。
    // Result = 選択した項目（nullならキャンセル）
    public class FENSABEX_MakeLayer_ItemListDialog : Dialog<FENSABEX_MakeLayer_LayerItem>
    {
        public FENSABEX_MakeLayer_ItemListDialog(string caption, FENSABEX_MakeLayer_CsvSlot slot)
        {
            Title = "FENSABEX-MakeLayer : " + caption + " -- " + slot.Label + " items";
            // Fixed client size; the list takes up the remaining height because it is added with
            // expand.
            ClientSize = new Size(360, 420);
            Padding = new Padding(10);
            Result = null;

            var list = new ListBox { Height = 340 };
            // Row i of the list must stay item i of slot.Items, because both handlers index
            // slot.Items with SelectedIndex.
            foreach (var it in slot.Items)
                list.Items.Add(it.Name);

            list.MouseDoubleClick += (s, a) =>
            {
                int i = list.SelectedIndex;
                // SelectedIndex is -1 when nothing is selected, so this check keeps an empty click
                // from setting Result.
                if (i >= 0 && i < slot.Items.Count)
                {
                    Result = slot.Items[i];
                    Close();
                }
            };
            // A plain selection change, by click or keyboard, is enough to return the item,
            // without a double click.
            list.SelectedIndexChanged += (s, a) =>
            {
                int i = list.SelectedIndex;
                if (i >= 0 && i < slot.Items.Count)
                {
                    Result = slot.Items[i];
                    Close();
                }
            };

            var cancel = new Button { Text = "CANCEL", Width = 100 };
            cancel.Click += (s, a) =>
            {
                // Cancelling resets Result to null even if a value was set earlier.
                Result = null;
                Close();
            };

            Content = new StackLayout
            {
                Orientation = Orientation.Vertical,
                Spacing = 8,
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
                Items =
                {
                    new StackLayoutItem(list, expand: true),
                    new StackLayoutItem(cancel, HorizontalAlignment.Center, expand: false)
                }
            };
        }
    }
}
