/*
 * Defines the settings record and a small modal Eto dialog that edits it. The dialog shows the
 * initial length, width and mode, and checks the typed numbers when OK is pressed. On success it
 * closes with a new record whose Accepted flag tells the caller whether to use it. Cancel and
 * errors close with Accepted false and no values.
 */
using Eto.Drawing;
using Eto.Forms;

using System;
using System.Globalization;

namespace VELBEREX
{
    /// <summary>
    /// Carries values both into and out of the dialog. The dialog does no unit conversion, so
    /// lengths stay in whatever units the caller supplies.
    /// </summary>
    public class FENSABEX_ARROW_Result
    {
        public bool Accepted;
        public double Length;
        public double Width;
        public FENSABEX_ARROW_Mode Mode;
    }

    public class FENSABEX_ARROW_Dialog : Dialog<FENSABEX_ARROW_Result>
    {
        TextBox txtLen;
        TextBox txtWid;
        RadioButtonList rblSide;
        Label lblMsg;

        public FENSABEX_ARROW_Dialog(FENSABEX_ARROW_Result initial)
        {
            Title = "Dimension Arrow";
            ClientSize = new Size(240, 240);
            Resizable = false;
            Padding = new Padding(10);

            txtLen = new TextBox { Text = initial.Length.ToString("0.####", CultureInfo.InvariantCulture), Width = 120 };
            txtWid = new TextBox { Text = initial.Width.ToString("0.####", CultureInfo.InvariantCulture), Width = 120 };

            rblSide = new RadioButtonList { Orientation = Orientation.Vertical };
            rblSide.Items.Add(new ListItem { Text = "[ End Side ]" });
            rblSide.Items.Add(new ListItem { Text = "[ Both Sides ]" });
            rblSide.Items.Add(new ListItem { Text = "[ Start Side ]" });
            // The list index and the mode are cast to each other, so the item order must follow
            // the enum's numeric order.
            rblSide.SelectedIndex = (int)initial.Mode;

            // Stays hidden until a validation message is shown.
            lblMsg = new Label { Text = "", TextColor = Colors.Red, Visible = false };

            var btnOK = new Button { Text = "OK", Width = 75 };
            var btnCancel = new Button { Text = "Cancel", Width = 75 };

            btnOK.Click += OnOkClicked;
            btnCancel.Click += OnCancelClicked;

            // Escape triggers Cancel and Enter triggers OK.
            AbortButton = btnCancel;
            DefaultButton = btnOK;

            // Stretching empty items on both sides center the two buttons.
            var buttons = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing = 10,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                Items =
                {
                    new StackLayoutItem(null, true),
                    new StackLayoutItem(btnOK, false),
                    new StackLayoutItem(btnCancel, false),
                    new StackLayoutItem(null, true)
                }
            };

            Content = new StackLayout
            {
                Orientation = Orientation.Vertical,
                Spacing = 8,
                HorizontalContentAlignment = HorizontalAlignment.Left,
                Items =
                {
                    new StackLayoutItem(new Label { Text = "Arrow Length" }),
                    new StackLayoutItem(txtLen),
                    new StackLayoutItem(new Label { Text = "Arrow Width" }),
                    new StackLayoutItem(txtWid),
                    new StackLayoutItem(new Label { Text = "Mode" }),
                    new StackLayoutItem(rblSide),
                    new StackLayoutItem(lblMsg),
                    new StackLayoutItem(null, true),
                    new StackLayoutItem(buttons)
                }
            };
        }

        void ShowWarning(string t)
        {
            lblMsg.Text = t;
            lblMsg.Visible = true;
        }

        void OnOkClicked(object s, EventArgs e)
        {
            try
            {
                double len;
                // Invariant parsing rejects a comma decimal such as "1,5". Zero and negative
                // values are rejected too, and the dialog stays open with a warning.
                if (!double.TryParse(txtLen.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out len) || len <= 0)
                {
                    ShowWarning("Invalid Arrow Length.");
                    return;
                }

                double wid;
                if (!double.TryParse(txtWid.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out wid) || wid <= 0)
                {
                    ShowWarning("Invalid Arrow Width.");
                    return;
                }

                // Math.Max maps no selection (-1) to the first mode.
                FENSABEX_ARROW_Mode m = (FENSABEX_ARROW_Mode)Math.Max(0, rblSide.SelectedIndex);

                Close(new FENSABEX_ARROW_Result
                {
                    Accepted = true,
                    Length = len,
                    Width = wid,
                    Mode = m
                });
            }
            catch (Exception ex)
            {
                Rhino.RhinoApp.WriteLine("[FENSABEX_ARROW] Cannot close UI: " + ex.Message);
                // Any failure while building the result still closes the dialog, reported as not
                // accepted.
                Close(new FENSABEX_ARROW_Result { Accepted = false });
            }
        }

        void OnCancelClicked(object s, EventArgs e)
        {
            // Cancel returns a record with default numbers, so callers must check Accepted before
            // reading them.
            Close(new FENSABEX_ARROW_Result { Accepted = false });
        }
    }
}
