/*
 * Builds a fixed-size modal dialog whose result is a string. The two mode buttons close it with
 * their own label text, and Cancel closes it with null. The buttons sit stacked in a single-column
 * table.
 */
using Eto.Forms;
using Eto.Drawing;
using Rhino.UI;

namespace VELBEREX
{
    /// <summary>
    /// FENSABEX_C0 颜色处理模式选择对话框
    /// 提供两种模式：
    /// 1. STANDARD: 标准处理 - 对象放入默认层，颜色按父级
    /// 2. VISUAL: 虚实线化 - 对象放入实例所在层，颜色按层
    /// </summary>
    public class FENSABEX_C0_ModeDialog : Dialog<string>
    {
        public FENSABEX_C0_ModeDialog()
        {
            Title = ql.sc.cz();
            Resizable = false;
            Padding = new Padding(12);
            
            // 设置深灰色背景（保持JKK品牌一致）
            BackgroundColor = Color.Parse(ql.sc.Bu());

            var btnStandard = new Button 
            { 
                Text = ql.sc.DA(), 
                Size = new Size(140, 36) 
            };
            var btnVisual = new Button 
            { 
                Text = ql.sc.Da(), 
                Size = new Size(140, 36) 
            };
            var btnCancel = new Button 
            { 
                Text = ql.sc.n(), 
                Size = new Size(140, 32) 
            };

            btnStandard.Click += (s, e) => 
            { 
                // The result is the same string as the button label, so a caller can match it
                // against ql.sc.DA().
                Close(ql.sc.DA()); 
            };
            
            btnVisual.Click += (s, e) => 
            { 
                Close(ql.sc.Da()); 
            };
            
            btnCancel.Click += (s, e) => 
            { 
                Close(null); 
            };

            // Makes Escape act like Cancel, so dismissing the dialog also returns null.
            AbortButton = btnCancel;

            var layout = new TableLayout();
            layout.Spacing = new Size(0, 8);
            layout.Padding = new Padding(0);
            
            layout.Rows.Add(new TableRow(btnStandard));
            layout.Rows.Add(new TableRow(btnVisual));
            // This empty 6-pixel row, on top of the 8-pixel row spacing, sets Cancel apart from
            // the mode buttons.
            layout.Rows.Add(new TableRow(new Panel { Height = 6 }));
            layout.Rows.Add(new TableRow(btnCancel));
            
            Content = layout;
        }
    }
}
