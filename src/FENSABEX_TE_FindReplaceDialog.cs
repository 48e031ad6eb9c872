using Eto.Drawing;
using Eto.Forms;

namespace VELBEREX;

// ============================================================
//  TE 찾기·바꾸기 다이얼로그.
//  2 TextBox(찾을 문자열 / 바꿀 문자열) + 바꾸기 / Cancel.
//  ShowModal(this) 결과 true=바꾸기 / false=Cancel.
// ============================================================
public class FENSABEX_TE_FindReplaceDialog : Eto.Forms.Dialog<bool>
{
    private Eto.Forms.TextBox _txtFind;
    private Eto.Forms.TextBox _txtReplace;
    private Eto.Forms.Button  _btnReplace;

    public string FindText    => _txtFind?.Text    ?? ql.sc.J();
    public string ReplaceText => _txtReplace?.Text ?? ql.sc.J();

    public FENSABEX_TE_FindReplaceDialog(string seedFind, string seedReplace)
    {
        Title          = ql.sc.pn();
        Resizable      = false;
        Padding        = new Eto.Drawing.Padding(12);

        _txtFind    = new Eto.Forms.TextBox { Text = seedFind    ?? ql.sc.J(), Width = 360 };
        _txtReplace = new Eto.Forms.TextBox { Text = seedReplace ?? ql.sc.J(), Width = 360 };

        _btnReplace = new Eto.Forms.Button { Text = ql.sc.bM() };
        _btnReplace.Click += (s, _) => { Result = true;  Close(true);  };

        var btnCancel = new Eto.Forms.Button { Text = ql.sc.n() };
        btnCancel.Click += (s, _) => { Result = false; Close(false); };

        _txtFind.TextChanged += (s, _) => UpdateReplaceEnabled();

        UpdateReplaceEnabled();

        DefaultButton = _btnReplace;
        AbortButton  = btnCancel;

        var findRow = new Eto.Forms.StackLayout
        {
            Orientation = Eto.Forms.Orientation.Horizontal,
            Spacing     = 8,
            VerticalContentAlignment = VerticalAlignment.Top,
            Items = { new Eto.Forms.StackLayoutItem(new Eto.Forms.Label { Text = ql.sc.pO(), Width = 60 }, expand: false),
                      new Eto.Forms.StackLayoutItem(_txtFind, expand: false) }
        };
        var replaceRow = new Eto.Forms.StackLayout
        {
            Orientation = Eto.Forms.Orientation.Horizontal,
            Spacing     = 8,
            VerticalContentAlignment = VerticalAlignment.Top,
            Items = { new Eto.Forms.StackLayoutItem(new Eto.Forms.Label { Text = ql.sc.po(), Width = 60 }, expand: false),
                      new Eto.Forms.StackLayoutItem(_txtReplace, expand: false) }
        };
        var buttonBar = new Eto.Forms.StackLayout
        {
            Orientation = Eto.Forms.Orientation.Horizontal,
            Spacing     = 8,
            Items =
            {
                new Eto.Forms.StackLayoutItem(_btnReplace, expand: false),
                new Eto.Forms.StackLayoutItem(btnCancel,    expand: false),
            }
        };

        Content = new Eto.Forms.StackLayout
        {
            Orientation = Eto.Forms.Orientation.Vertical,
            Spacing     = 8,
            HorizontalContentAlignment = HorizontalAlignment.Stretch,
            Items =
            {
                new Eto.Forms.StackLayoutItem(findRow,   expand: false),
                new Eto.Forms.StackLayoutItem(replaceRow, expand: false),
                new Eto.Forms.StackLayoutItem(buttonBar, alignment: HorizontalAlignment.Left, expand: false),
            }
        };
    }

    private void UpdateReplaceEnabled()
    {
        _btnReplace.Enabled = !string.IsNullOrEmpty(_txtFind.Text);
    }
}
