/*
 * Modal Eto dialog that asks for one width and returns it as a FENSABEX_OFFSET_Result. The text
 * box is prefilled from the caller's value. OK validates the entry: a positive number closes the
 * dialog with Accepted true, and anything else shows an inline error and keeps it open. Cancel,
 * Escape or an unexpected exception close it with Accepted false.
 */
using Eto.Drawing;
using Eto.Forms;
using System;
using System.Globalization;

namespace VELBEREX
{
    public class FENSABEX_OFFSET_Dialog : Dialog<FENSABEX_OFFSET_Result>
    {
        private TextBox txtWidth;
        private Label lblError;

        public FENSABEX_OFFSET_Dialog(FENSABEX_OFFSET_Result initial)
        {
            Title = ql.sc.Js();
            ClientSize = new Size(240, 150);
            Resizable = false;
            Padding = new Padding(10);

            // Formatted with invariant culture to match the invariant parse in OnOkClick.
            txtWidth = new TextBox
            {
                Text = initial.Width.ToString(ql.sc.fC(), CultureInfo.InvariantCulture),
                Width = 120
            };

            // Stays hidden until ShowError sets its text.
            lblError = new Label
            {
                Text = ql.sc.J(),
                TextColor = Colors.Red,
                Visible = false
            };

            Button btnOk = new Button { Text = ql.sc.bM(), Width = 75 };
            Button btnCancel = new Button { Text = ql.sc.n(), Width = 75 };

            btnOk.Click += OnOkClick;
            // The cancel result carries Width 0, so callers must check Accepted before using the
            // width.
            btnCancel.Click += (s, e) => Close(new FENSABEX_OFFSET_Result { Accepted = false });

            // Escape triggers the cancel button and Enter triggers OK.
            AbortButton = btnCancel;
            DefaultButton = btnOk;

            // Two expanding empty panels on either side centre the buttons.
            StackLayout buttonsLayout = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing = 10,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                Items =
                {
                    new StackLayoutItem(new Panel(), true),
                    new StackLayoutItem(btnOk, false),
                    new StackLayoutItem(btnCancel, false),
                    new StackLayoutItem(new Panel(), true)
                }
            };

            StackLayout mainLayout = new StackLayout
            {
                Orientation = Orientation.Vertical,
                Spacing = 8,
                HorizontalContentAlignment = HorizontalAlignment.Stretch
            };

            mainLayout.Items.Add(new Label { Text = ql.sc.JT() });
            mainLayout.Items.Add(txtWidth);
            mainLayout.Items.Add(lblError);
            // An expanding empty item takes up the spare height and pushes the buttons to the
            // bottom.
            mainLayout.Items.Add(new StackLayoutItem(null, true));
            mainLayout.Items.Add(buttonsLayout);

            Content = mainLayout;
        }

        private void ShowError(string msg)
        {
            lblError.Text = msg;
            lblError.Visible = true;
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            try
            {
                double width;
                // "2,5" fails under invariant culture, while "1e2" parses as 100 because
                // NumberStyles.Float allows exponents.
                bool okW = double.TryParse(txtWidth.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out width);

                // Zero, negative and unparsable input keep the dialog open with the error shown.
                if (!okW || width <= 0.0)
                {
                    ShowError(ql.sc.ff());
                    return;
                }

                // The width is returned exactly as typed; no unit conversion happens here.
                Close(new FENSABEX_OFFSET_Result
                {
                    Accepted = true,
                    Width = width
                });
            }
            catch (Exception ex)
            {
                // Any exception is logged and the dialog closes as cancelled.
                Rhino.RhinoApp.WriteLine(ql.sc.fG() + ex.Message);
                Close(new FENSABEX_OFFSET_Result { Accepted = false });
            }
        }
    }
}
