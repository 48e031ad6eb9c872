/*
 * This modal Eto dialog proposes a block name and offers two radio modes. It closes true either
 * through Continuar, which asks the command to pick a name from text, or through OK, which
 * supplies a validated name; Cancel closes it false. Static helpers build a timestamp-based
 * default name and check a candidate against forbidden characters and existing definitions.
 * Results reach the command only through the three properties set just before Close(true).
 */
using System;
using Eto.Drawing;
using Eto.Forms;
using Rhino;

namespace VELBEREX
{
    internal class FastBlockDialog : Dialog<bool>
    {
        public const string ToolName     = "Fast Block";
        /// <summary>
        /// This is the digit count of the random suffix in GenerateBlockName.
        /// </summary>
        public const int    SuffixDigits = 6;

        // Caracteres não permitidos no nome do bloco.
        public static readonly char[] InvalidNameChars = { '<', '>', '/', '\\', '"', ':', ';', '?', '*', '|', ',', '=' };
        /// <summary>
        /// These OR-ed snap modes are applied by the command while the user picks a manual base
        /// point.
        /// </summary>
        public static readonly Rhino.ApplicationSettings.OsnapModes BasePointOsnapModes =
            Rhino.ApplicationSettings.OsnapModes.Center |
            Rhino.ApplicationSettings.OsnapModes.Vertex |
            Rhino.ApplicationSettings.OsnapModes.Quadrant |
            Rhino.ApplicationSettings.OsnapModes.Midpoint |
            Rhino.ApplicationSettings.OsnapModes.Intersection |
            Rhino.ApplicationSettings.OsnapModes.End |
            Rhino.ApplicationSettings.OsnapModes.Perpendicular |
            Rhino.ApplicationSettings.OsnapModes.Tangent;

        // Resultado do diálogo.
        public string BlockName { get; private set; }
        /// <summary>
        /// This is 1 when Manual is checked, otherwise 0.
        /// </summary>
        public int NameMode { get; private set; }
        /// <summary>
        /// This is true only when the dialog closed through Continuar; the command then asks for a
        /// text object and reopens the dialog.
        /// </summary>
        public bool PickFromText { get; private set; }

        // Gera nome único de bloco.
        public static string GenerateBlockName()
        {
            DateTime now = DateTime.Now;
            // Next excludes its upper bound, so with 6 digits the suffix lies between 100000 and
            // 999999 and always has exactly six digits.
            int suffix = new Random().Next((int)Math.Pow(10.0, SuffixDigits - 1), (int)Math.Pow(10.0, SuffixDigits));
            // The result is local time down to milliseconds followed by the suffix: 8 digits,
            // underscore, 6 digits, underscore, 3 digits, underscore, 6 digits.
            return now.ToString("yyyyMMdd_HHmmss_fff") + "_" + suffix.ToString();
        }

        // Valida nome (vazio, caracteres inválidos, nome já existente).
        public static string ValidateBlockName(string name, RhinoDoc doc)
        {
            // The method returns an empty string when the name passes, and otherwise the message
            // for the first failed check.
            if (string.IsNullOrWhiteSpace(name))
            {
                return "O nome do bloco não pode ficar vazio.";
            }
            // Characters are checked in array order, so for "a,b<c" the message names '<', because
            // '<' precedes ',' in InvalidNameChars.
            foreach (char c in InvalidNameChars)
            {
                if (name.IndexOf(c) >= 0)
                {
                    return "O nome do bloco contém o caractere inválido " + c + ".";
                }
            }
            // Existing definitions are matched by Find in the given document; the OK handler
            // passes the active document.
            if (doc.InstanceDefinitions.Find(name) != null)
            {
                return "Já existe um bloco com o nome \"" + name + "\".";
            }
            return "";
        }

        public FastBlockDialog(string name, int nameMode)
        {
            this.Title = "Novo bloco dinamico";
            this.Padding = new Padding(12);
            this.Resizable = false;

            var label = new Label { Text = "Nome do bloco: ", Width = 90, VerticalAlignment = VerticalAlignment.Center };

            var nameTextBox = new TextBox { Text = name, Width = 260 };
            var continueButton = new Button { Text = "Continuar", Width = 160 };
            var rbAutomatico = new RadioButton { Text = "Automatico" };
            // Passing rbAutomatico as the controller puts both buttons in one group, so checking
            // one clears the other.
            var rbManual = new RadioButton(rbAutomatico) { Text = "Manual" };

            if (nameMode == 1)
            {
                rbManual.Checked = true;
            }
            else
            {
                rbAutomatico.Checked = true;
            }

            var errorLabel = new Label { Text = "", TextColor = Colors.Red, Width = 360 };

            var buttonOk = new Button { Text = "OK", Width = 80 };
            var buttonCancel = new Button { Text = "Cancelar", Width = 80 };

            var nameRow = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing = 8,
                Items =
                {
                    new StackLayoutItem(label),
                    new StackLayoutItem(nameTextBox)
                }
            };

            var buttonRow = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing = 8,
                Items =
                {
                    new StackLayoutItem(buttonOk),
                    new StackLayoutItem(buttonCancel)
                }
            };

            var layout = new StackLayout
            {
                Orientation = Orientation.Vertical,
                Spacing = 8,
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
                Items =
                {
                    new StackLayoutItem(nameRow),
                    new StackLayoutItem(continueButton, HorizontalAlignment.Center),
                    new StackLayoutItem(new Label { Text = "Nomear o bloco:" }),
                    new StackLayoutItem(rbAutomatico),
                    new StackLayoutItem(rbManual),
                    new StackLayoutItem(errorLabel),
                    new StackLayoutItem(buttonRow, HorizontalAlignment.Center)
                }
            };

            this.Content = layout;

            continueButton.Click += (sender, e) =>
            {
                try
                {
                    // The raw text is passed back untrimmed and unvalidated; the command only uses
                    // it to reopen the dialog, so a later OK still validates it.
                    this.BlockName = nameTextBox.Text;
                    this.NameMode = rbManual.Checked ? 1 : 0;
                    this.PickFromText = true;
                    this.Close(true);
                }
                catch (Exception err)
                {
                    errorLabel.Text = "Erro: " + err.Message;
                }
            };

            buttonOk.Click += (sender, e) =>
            {
                try
                {
                    // Null text becomes empty and surrounding spaces are dropped before
                    // validation, so the stored name is the trimmed one.
                    var str = (nameTextBox.Text ?? "").Trim();
                    // Validação do nome informado.
                    var error = ValidateBlockName(str, RhinoDoc.ActiveDoc);
                    if (error.Length > 0)
                    {
                        // On failure the dialog stays open and shows the message in red.
                        errorLabel.Text = error;
                    }
                    else
                    {
                        this.BlockName = str;
                        this.NameMode = rbManual.Checked ? 1 : 0;
                        this.PickFromText = false;
                        this.Close(true);
                    }
                }
                catch (Exception err)
                {
                    errorLabel.Text = "Erro: " + err.Message;
                }
            };

            buttonCancel.Click += (sender, e) =>
            {
                this.Close(false);
            };

            // Enter triggers OK and Escape triggers Cancel.
            this.DefaultButton = buttonOk;
            this.AbortButton = buttonCancel;
        }
    }
}
