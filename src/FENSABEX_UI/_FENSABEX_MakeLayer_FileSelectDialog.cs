/*
 * Shows a non-resizable modal picker with one button per slot and a CANCEL button below a spacer.
 * Clicking a slot button stores that slot as Result and closes the dialog. Callers read a null
 * Result as cancelled.
 */
using Eto.Drawing;
using Eto.Forms;

namespace VELBEREX
{
    // FENSABEX-MakeLayer: スロット（ドキュメント1..5）の選択ダイアログ。
    // Result = 選択したスロット（nullならキャンセル）
    public class FENSABEX_MakeLayer_FileSelectDialog : Dialog<FENSABEX_MakeLayer_CsvSlot>
    {
        public FENSABEX_MakeLayer_FileSelectDialog(string caption, System.Collections.Generic.List<FENSABEX_MakeLayer_CsvSlot> slots)
        {
            Title = "FENSABEX-MakeLayer : " + caption;
            Padding = new Padding(12);
            Resizable = false;
            // Result starts as null, so closing the window without pressing any button also
            // reports a cancel.
            Result = null;

            var layout = new StackLayout
            {
                Orientation = Orientation.Vertical,
                Spacing = 6,
                HorizontalContentAlignment = HorizontalAlignment.Stretch
            };

            foreach (var slot in slots)
            {
                // Each click handler captures its own entry, so every button returns the slot it
                // was built for.
                var entry = slot;
                var btn = new Button { Text = entry.Label, Width = 240 };
                btn.Click += (s, a) =>
                {
                    // Setting Result before Close() is what the caller receives when the dialog
                    // returns.
                    Result = entry;
                    Close();
                };
                layout.Items.Add(btn);
            }

            layout.Items.Add(null); // 区切りスペーサー
            var cancel = new Button { Text = "CANCEL", Width = 240 };
            cancel.Click += (s, a) =>
            {
                Result = null;
                Close();
            };
            layout.Items.Add(cancel);

            Content = layout;
        }
    }
}
