/*
 * Builds a small modal Eto dialog with a labelled text box above OK and Cancel buttons, and
 * returns the typed string as its result. OK closes with the box's text. Cancel, Escape or a
 * failure inside OK close with null, so callers can tell a cancel from empty input.
 */
using Rhino;
using Eto.Forms;
using Eto.Drawing;

namespace VELBEREX
{
  // 輸入對話框
  public class FENSABEX_TTT_InputDialog : Dialog<string>
  {
    private TextBox _tb;

    public FENSABEX_TTT_InputDialog()
    {
      // A failure while building the layout is only logged to the command line; the dialog object
      // is still constructed.
      try
      {
        Title = ql.sc.QP();
        Resizable = false;
        Padding = new Padding(FENSABEX_TTT_Config.DIALOG_PADDING);

        _tb = new TextBox
        {
          Width = FENSABEX_TTT_Config.TEXTBOX_WIDTH,
          PlaceholderText = ql.sc.J()
        };

        var lbl = new Label { Text = ql.sc.Qp(), VerticalAlignment = VerticalAlignment.Center };
        var row = new StackLayout
        {
          Orientation = Orientation.Horizontal,
          Spacing = 6,
          VerticalContentAlignment = VerticalAlignment.Center,
          Items = { new StackLayoutItem(lbl, false), new StackLayoutItem(_tb, false) }
        };

        var btnOk = new Button { Text = ql.sc.bM(), Width = FENSABEX_TTT_Config.BUTTON_WIDTH, Height = FENSABEX_TTT_Config.BUTTON_HEIGHT };
        btnOk.Click += OnOk;
        var btnCancel = new Button { Text = ql.sc.n(), Width = FENSABEX_TTT_Config.BUTTON_WIDTH, Height = FENSABEX_TTT_Config.BUTTON_HEIGHT };
        btnCancel.Click += OnCancel;

        var btnRow = new StackLayout
        {
          Orientation = Orientation.Horizontal,
          Spacing = FENSABEX_TTT_Config.BUTTON_SPACING,
          HorizontalContentAlignment = HorizontalAlignment.Center,
          Items = { btnOk, btnCancel }
        };

        Content = new StackLayout
        {
          Orientation = Orientation.Vertical,
          Spacing = FENSABEX_TTT_Config.ROW_SPACING,
          HorizontalContentAlignment = HorizontalAlignment.Center,
          Items = { row, btnRow }
        };

        // With these two settings, Enter triggers OK and Escape triggers Cancel.
        DefaultButton = btnOk;
        AbortButton = btnCancel;

        // Focus is set once the window is actually shown, so the user can type straight away.
        Shown += OnDialogShown;
      }
      catch (System.Exception ex)
      {
        RhinoApp.WriteLine(ql.sc.QQ() + ex.Message);
        RhinoApp.WriteLine(ql.sc.Pe());
      }
    }

    private void OnOk(object? s, System.EventArgs e)
    {
      try
      {
        // The text is coalesced so that a null from the control still closes with a non-null
        // result, keeping null reserved for cancel.
        Close(_tb.Text ?? ql.sc.J());
      }
      catch (System.Exception ex)
      {
        RhinoApp.WriteLine(ql.sc.Qq() + ex.Message);
        Close(null);
      }
    }

    private void OnCancel(object? s, System.EventArgs e) => Close(null);
    private void OnDialogShown(object? s, System.EventArgs e) => _tb.Focus();
  }
}
