/*
 * Asks for a new block name and returns it through Close, or null when cancelled. OnRename trims
 * the input and checks, in order: empty, same as the old name, banned characters, and a
 * non-deleted definition of that name in the active document. The first check that fails shows its
 * reason in statusLabel and leaves the dialog open. The dialog renames nothing itself.
 */
using Eto.Drawing;
using Eto.Forms;
using Rhino;
using Rhino.UI;

namespace VELBEREX
{
    public class FENSABEX_BNAME_Dialog : Dialog<string>
    {
        private TextBox newNameBox;
        private Label statusLabel;
        private readonly string _oldName;

        public string OldName => _oldName;

        /// <summary>
        /// Checked in array order, so the first listed character found is the one reported.
        /// </summary>
        private static readonly char[] _bannedChars = {
            '<', '>', '/', '\\', '"', ':', ';', '?', '*', '|', ',', '='
        };

        public FENSABEX_BNAME_Dialog(string oldName)
        {
            _oldName = oldName;
            Title = "Update Block Name";
            Resizable = false;
            Padding = new Padding(12);
            BackgroundColor = Color.Parse("#1C2B2D");

            var oldNameLabel = new Label { Text = "Old name:", Width = 80 };
            var oldNameTextBox = new TextBox { Text = oldName, ReadOnly = true, Width = 260 };

            var newNameLabel = new Label { Text = "New name:", Width = 80 };
            // Pre-filled with the old name, so submitting it unchanged hits the same-name check.
            newNameBox = new TextBox { Text = oldName, Width = 260 };

            statusLabel = new Label
            {
                Text = "",
                TextColor = Color.Parse("#a06000"),
                Wrap = WrapMode.Word,
                Width = 348
            };

            var okButton = new Button { Text = "Rename", Size = new Size(80, 28) };
            var cancelButton = new Button { Text = "Cancel", Size = new Size(80, 28) };

            okButton.Click += OnRename;
            cancelButton.Click += OnCancel;

            // Enter runs Rename and Escape runs Cancel.
            DefaultButton = okButton;
            AbortButton = cancelButton;

            var oldNameRow = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing = 8,
                VerticalContentAlignment = VerticalAlignment.Center,
                Items = { new StackLayoutItem(oldNameLabel, expand: false), new StackLayoutItem(oldNameTextBox, expand: false) }
            };

            var newNameRow = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing = 8,
                VerticalContentAlignment = VerticalAlignment.Center,
                Items = { new StackLayoutItem(newNameLabel, expand: false), new StackLayoutItem(newNameBox, expand: false) }
            };

            var buttonRow = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing = 8,
                Items = { new StackLayoutItem(okButton, expand: false), new StackLayoutItem(cancelButton, expand: false) }
            };

            Content = new StackLayout
            {
                Orientation = Orientation.Vertical,
                Spacing = 8,
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
                Items =
                {
                    new StackLayoutItem(oldNameRow, expand: false),
                    new StackLayoutItem(newNameRow, expand: false),
                    new StackLayoutItem(statusLabel, expand: false),
                    new StackLayoutItem(buttonRow, HorizontalAlignment.Center, expand: false)
                }
            };
        }

        private void OnRename(object s, System.EventArgs e)
        {
            // Null is treated as empty, and trimming means " Door " is checked and returned as
            // "Door".
            string trimmed = (newNameBox.Text ?? "").Trim();

            if (string.IsNullOrEmpty(trimmed))
            {
                statusLabel.Text = "Name cannot be empty.";
                return;
            }

            // Ordinal and case-sensitive, so changing only the case, such as "Door" to "door",
            // passes this check.
            if (string.Equals(trimmed, OldName, System.StringComparison.Ordinal))
            {
                statusLabel.Text = "New name is the same as the old name.";
                return;
            }

            foreach (char c in _bannedChars)
            {
                // For example, "A/B" is rejected with "Invalid character: '/'".
                if (trimmed.IndexOf(c) >= 0)
                {
                    statusLabel.Text = $"Invalid character: '{c}' is not allowed in block names.";
                    return;
                }
            }

            // Looks in RhinoDoc.ActiveDoc rather than a passed-in document. A found definition
            // that is marked deleted does not block the name.
            var existing = RhinoDoc.ActiveDoc.InstanceDefinitions.Find(trimmed);
            if (existing != null && !existing.IsDeleted)
            {
                statusLabel.Text = "A block with this name already exists.";
                return;
            }

            // The trimmed name becomes the dialog's result.
            Close(trimmed);
        }

        /// <summary>
        /// Null is the cancel result.
        /// </summary>
        private void OnCancel(object s, System.EventArgs e) => Close(null);
    }
}
