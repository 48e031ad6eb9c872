/*
 * A modal dialog that offers two modes, each shown as an icon button above a label. Clicking a
 * mode button records that mode and closes the dialog with true. The cancel button clears the
 * choice and closes it with false. Callers read PickedMode after the dialog returns, and it is
 * null unless a mode button was clicked.
 */
using Eto.Drawing;
using Eto.Forms;
using Rhino.UI;

namespace VELBEREX
{
    public class FENSABEX_TANGENT_ModeDialog : Dialog<bool>
    {
        /// <summary>
        /// Nullable so that having no choice is distinct from both enum members.
        /// </summary>
        private FENSABEX_TANGENT_Mode? _picked = null;

        public FENSABEX_TANGENT_Mode? PickedMode
        {
            get { return _picked; }
        }

        public FENSABEX_TANGENT_ModeDialog()
        {
            Title = ql.sc.LY();
            Resizable = false;
            Padding = new Eto.Drawing.Padding(12);
            BackgroundColor = FENSABEX_TANGENT_DesignTokens.DialogBg;

            Control internalBlock = MakeModeBlock(
                FENSABEX_TANGENT_IconKind.Internal,
                ql.sc.Ly(),
                FENSABEX_TANGENT_Mode.Internal);

            Control externalBlock = MakeModeBlock(
                FENSABEX_TANGENT_IconKind.External,
                ql.sc.LZ(),
                FENSABEX_TANGENT_Mode.External);

            var abortBtn = new Button { Text = ql.sc.n() };
            abortBtn.Click += (s, e) => Abort_Click();
            // Registering the button as AbortButton lets Eto activate it on Escape, so Escape also
            // runs through Abort_Click.
            AbortButton = abortBtn;

            // The false expand flag keeps each block at its natural size instead of stretching it
            // across the row.
            var blocksRow = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing = 16,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                Items =
                {
                    new StackLayoutItem(internalBlock, VerticalAlignment.Center, false),
                    new StackLayoutItem(externalBlock, VerticalAlignment.Center, false),
                }
            };

            Content = new StackLayout
            {
                Orientation = Orientation.Vertical,
                Spacing = 12,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                Items =
                {
                    new StackLayoutItem(blocksRow, HorizontalAlignment.Center, false),
                    new StackLayoutItem(abortBtn, HorizontalAlignment.Center, false),
                }
            };
        }

        private Control MakeModeBlock(FENSABEX_TANGENT_IconKind kind, string label, FENSABEX_TANGENT_Mode mode)
        {
            var button = new FENSABEX_TANGENT_IconButton(kind);
            // Each lambda captures its own mode argument, so the two buttons store different
            // values. _picked is set before Close(true), so PickedMode is ready by the time the
            // dialog returns.
            button.Clicked += (s, e) =>
            {
                _picked = mode;
                Close(true);
            };

            var labelCtrl = new Label
            {
                Text = label,
                TextColor = FENSABEX_TANGENT_DesignTokens.TextColor,
                TextAlignment = TextAlignment.Center
            };

            // Stacks the icon above its label with only 2 pixels between them, both centered.
            return new StackLayout
            {
                Orientation = Orientation.Vertical,
                Spacing = 2,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                Items =
                {
                    new StackLayoutItem(button, HorizontalAlignment.Center, false),
                    new StackLayoutItem(labelCtrl, HorizontalAlignment.Center, false),
                }
            };
        }

        private void Abort_Click()
        {
            // Clearing _picked here ensures PickedMode is null whenever the result is false.
            _picked = null;
            Close(false);
        }
    }
}
