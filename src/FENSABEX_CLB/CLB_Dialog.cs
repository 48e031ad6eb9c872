// ============================================================================
// CLB_Dialog.cs
// Eto.Forms rename dialog for the FENSABEX_CLB command
// Target: Rhino 8 / .NET 8 / C#
//
// Note: a DefaultButton (OK) and an AbortButton (Cancel) are registered:
//         - Enter  -> OK    (when OK is enabled)
//         - Esc    -> Cancel
// ============================================================================

using System;
using Eto.Drawing;
using Eto.Forms;
using Rhino.DocObjects;

namespace VELBEREX
{
    /// <summary>
    /// Modal dialog for entering a new block name (Enter=OK, Esc=Cancel).
    /// </summary>
    public class FENSABEX_CLB_Dialog : Dialog<bool>
    {
        private readonly string _sOldName;
        /// <summary>
        /// Kept only so the validator can check the candidate against existing block definitions in
        /// this document.
        /// </summary>
        private readonly Rhino.RhinoDoc _rdocForValidation;
        private TextBox _txtOld;
        private TextBox _txtNew;
        private Button _btnOk;
        private Button _btnCancel;
        /// <summary>
        /// Set to the typed text on OK and to null on Cancel.
        /// </summary>
        private string _sResultName;

        /// The final entered name (only meaningful when the dialog returns OK)
        public string ResultName
        {
            get { return _sResultName; }
            private set { _sResultName = value; }
        }

        // --- constructor ---
        public FENSABEX_CLB_Dialog(string oldName, string defaultNew, Rhino.RhinoDoc rdoc)
        {
            _sOldName = oldName;
            _rdocForValidation = rdoc;

            Title = ql.sc.de();
            Resizable = false;
            Padding = new Padding(10);

            // Build UI + events.
            BuildForm(defaultNew);
            // Must follow BuildForm, because the handlers attach to controls that BuildForm
            // creates.
            WireEvents();

            // Esc -> Cancel / Enter -> OK
            AbortButton = _btnCancel;
            DefaultButton = _btnOk;

            // Checks the proposed default name at once, so OK starts disabled if that name is
            // already invalid, for example when it matches the old name.
            Validate();
            // Focusing is deferred to LoadComplete, when the text box is on screen and can take
            // focus.
            LoadComplete += OnLoadComplete;
        }

        /// <summary>Widget construction and tree assembly.</summary>
        private void BuildForm(string defaultNew)
        {
            // Shows the current name for reference only; it cannot be edited.
            _txtOld = new TextBox { Text = _sOldName, Width = 200, ReadOnly = true };
            _txtNew = new TextBox { Text = defaultNew, Width = 200 };
            _btnOk = new Button { Text = ql.sc.bM(), Size = new Size(60, 28) };
            _btnCancel = new Button { Text = ql.sc.n(), Size = new Size(60, 28) };

            var rowOld = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing = 8,
                VerticalContentAlignment = VerticalAlignment.Center,
                Items =
                {
                    new Label { Text = ql.sc.CV(), Width = 80 },
                    _txtOld
                }
            };

            var rowNew = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing = 8,
                VerticalContentAlignment = VerticalAlignment.Center,
                Items =
                {
                    new Label { Text = ql.sc.Cv(), Width = 80 },
                    _txtNew
                }
            };

            // The expanding items before and after the buttons center the button pair in the row.
            var rowButtons = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing = 8,
                Padding = new Padding(0, 8, 0, 0),
                Items =
                {
                    new StackLayoutItem { Expand = true },
                    _btnOk,
                    _btnCancel,
                    new StackLayoutItem { Expand = true },
                }
            };

            Content = new StackLayout
            {
                Spacing = 6,
                @HorizontalContentAlignment = HorizontalAlignment.Stretch,
                Items = { rowOld, rowNew, rowButtons }
            };
        }

        /// <summary>Event subscriptions.</summary>
        private void WireEvents()
        {
            _txtNew.TextChanged += OnNameChanged;
            _btnOk.Click += btnOk_Click;
            _btnCancel.Click += btnCancel_Click;
        }

        /// Validate the current text field state and toggle the OK button accordingly
        private void Validate()
        {
            var reason = FENSABEX_CLB_NameValidator.Validate(_txtNew.Text, _sOldName, _rdocForValidation);
            // OK is enabled only when the name is non-blank, differs from the old name, has no
            // forbidden characters and is not taken by a live definition.
            _btnOk.Enabled = (reason == FENSABEX_CLB_NameValidator.Reason.OK);
        }

        private void OnLoadComplete(object sender, EventArgs e)
        {
            _txtNew.Focus();
            // Selecting the proposed name lets the first keystroke replace it entirely.
            _txtNew.SelectAll();
        }

        private void OnNameChanged(object sender, EventArgs e)
        {
            // Revalidates on every keystroke, so the OK button always reflects the current text.
            Validate();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The text is stored without further checks, because OK can only be clicked while
            // validation passes.
            ResultName = _txtNew.Text;
            Close(true);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cleared so callers do not read a stale name after cancelling.
            ResultName = null;
            Close(false);
        }
    }
}
