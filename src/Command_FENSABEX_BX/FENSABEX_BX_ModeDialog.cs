/*
 * A modal Eto dialog that returns the explode mode as a string: the outer-level button closes it
 * with cj, the all-levels button with cJ, and cancel with null, which RunCommand treats as
 * cancellation.
 */
using Eto.Drawing;
using Eto.Forms;

namespace VELBEREX
{
    /// <summary>
    /// B 命令：选择破坏模式的 Eto 对话框
    /// 返回两种模式之一，取消时返回 null
    /// </summary>
    public class FENSABEX_BX_ModeDialog : Eto.Forms.Dialog<string>
    {
        public FENSABEX_BX_ModeDialog(bool hasNested)
        {
            Title = ql.sc.cH();
            Resizable = false;
            Padding = new Eto.Drawing.Padding(12);

            // 深色风格，保持与工作台命令一致
            BackgroundColor = Eto.Drawing.Color.Parse(ql.sc.Bu());

            var btnOuter = new Eto.Forms.Button { Text = ql.sc.ch(), Size = new Eto.Drawing.Size(140, 36) };
            // The all-levels button is disabled when the definition has no direct nested instance,
            // so cJ can come back only when hasNested is true.
            var btnAll = new Eto.Forms.Button { Text = ql.sc.cI(), Size = new Eto.Drawing.Size(140, 36), Enabled = hasNested };
            var btnCancel = new Eto.Forms.Button { Text = ql.sc.n(), Size = new Eto.Drawing.Size(140, 32) };

            btnOuter.Click += (s, e) => { Close(ql.sc.cj()); };
            btnAll.Click += (s, e) => { Close(ql.sc.cJ()); };
            btnCancel.Click += (s, e) => { Close(null); };

            // Setting AbortButton routes the Escape key to the cancel button, which gives the same
            // null result.
            AbortButton = btnCancel;

            // The hint label is shown only when there are no nested instances, alongside the
            // disabled all-levels button.
            var tip = new Eto.Forms.Label
            {
                Text = ql.sc.ci(),
                Font = Eto.Drawing.Fonts.Sans(8),
                TextColor = Eto.Drawing.Color.Parse(ql.sc.BV()),
                TextAlignment = Eto.Forms.TextAlignment.Center,
                VerticalAlignment = Eto.Forms.VerticalAlignment.Center,
                Visible = !hasNested
            };

            Content = new Eto.Forms.StackLayout
            {
                Orientation = Eto.Forms.Orientation.Vertical,
                HorizontalContentAlignment = Eto.Forms.HorizontalAlignment.Center,
                Spacing = 8,
                Items =
                {
                    btnOuter,
                    btnAll,
                    tip,
                    new Eto.Forms.Panel { Height = 6 },
                    btnCancel
                }
            };
        }
    }
}
