/*
 * Collects a style name, a positive scale in millimeters and a font name through a modal dialog
 * and hands them back to the caller. The main dialog's OK handler checks the three fields in
 * order. The scale text goes through TryParseScale, which strips an optional inch or foot suffix
 * and converts the number to millimeters. The font field is read-only and can only be filled
 * through a second modal picker, which lists the merged Eto and Rhino font families and closes as
 * soon as one is clicked. Callers check UserCancelled and then read ResultName, ResultScale and
 * ResultFontName, which are set only when validation passes.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using Rhino;
using Rhino.Commands;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.UI;
using Eto.Forms;
using Eto.Drawing;

namespace VELBEREX
{
    // Розбір введеного користувачем масштабу з необов'язковим суфіксом дюймів або футів.
    public static class FENSABEX_DIMSTY_LocaleParse
    {
        // 1 дюйм у міліметрах.
        private const double InchMm = 25.4;
        // 1 фут у міліметрах.
        private const double FootMm = 304.8;

        // Розпізнає масштаб у мм, дюймах або футах і повертає еквівалент у міліметрах.
        public static bool TryParseScale(string input, out double value)
        {
            // The out value is reset first, so every false return leaves it at zero rather than at
            // a partial result.
            value = 0.0;
            if (string.IsNullOrWhiteSpace(input))
            {
                return false;
            }

            string text = input.Trim();
            // The factor stays 1.0 when no suffix matches, so a bare number is taken as
            // millimeters: "3,5" becomes 3.5.
            double factor = 1.0;
            // The two-character suffixes are tested before the one-character alternatives, and the
            // first match wins, so at most one suffix is removed. These two checks ignore case;
            // the alternative checks use the default culture-sensitive comparison.
            if (text.EndsWith(VELBEREX_Localization.L("SuffixInch"), StringComparison.OrdinalIgnoreCase))
            {
                // Exactly two characters are cut from the end, and the space left before the
                // number is trimmed. For example, "2" followed by the inch suffix gives 2 × 25.4 =
                // 50.8 mm.
                text = text.Substring(0, text.Length - 2).TrimEnd();
                factor = InchMm;
            }
            else if (text.EndsWith(VELBEREX_Localization.L("SuffixFoot"), StringComparison.OrdinalIgnoreCase))
            {
                text = text.Substring(0, text.Length - 2).TrimEnd();
                factor = FootMm;
            }
            else if (text.EndsWith(VELBEREX_Localization.L("SuffixInchAlt")))
            {
                // The alternative suffixes are cut as a single character. A matched foot suffix on
                // "1" yields 304.8 mm.
                text = text.Substring(0, text.Length - 1).TrimEnd();
                factor = InchMm;
            }
            else if (text.EndsWith(VELBEREX_Localization.L("SuffixFootAlt")))
            {
                text = text.Substring(0, text.Length - 1).TrimEnd();
                factor = FootMm;
            }

            // If the input was only a suffix, nothing is left to parse, and the method rejects it
            // here.
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }

            double raw;
            // A comma is accepted as the decimal separator by turning it into a dot before
            // invariant parsing. This also means "1,000" reads as 1.0 and not as one thousand.
            if (!double.TryParse(text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out raw))
            {
                return false;
            }

            // NumberStyles.Float can accept text such as "NaN" or "Infinity", so those values are
            // rejected explicitly.
            if (double.IsNaN(raw) || double.IsInfinity(raw))
            {
                return false;
            }

            // Zero and negative scales are rejected, so a successful result is always greater than
            // zero.
            if (raw <= 0.0)
            {
                return false;
            }

            // The value is in millimeters whatever unit was typed.
            value = raw * factor;
            return true;
        }
    }

    // Збір та сортування шрифтів для діалогу вибору.
    public static class FENSABEX_DIMSTY_FontHelper
    {
        // Повертає сортований список родин шрифтів, що доступні в Eto або Rhino.
        public static List<string> GetSortedFontFamilies()
        {
            // The platform check only chooses between two private methods. Both gather names from
            // Eto and Rhino in the same order.
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.OSX))
            {
                return GetSortedFontFamiliesMac();
            }
            return GetSortedFontFamiliesWindows();
        }

        // Повертає об'єднаний список шрифтів на Windows.
        private static List<string> GetSortedFontFamiliesWindows()
        {
            // The set ignores case, so "Arial" and "ARIAL" from the two sources collapse into one
            // entry. The spelling added first, from Eto, is the one kept.
            HashSet<string> set = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // Each source has its own empty catch, so a failure in one still leaves the names
            // gathered from the other. If both fail, the result is an empty list.
            try
            {
                foreach (FontFamily f in Fonts.AvailableFontFamilies)
                {
                    if (f != null && !string.IsNullOrWhiteSpace(f.Name))
                    {
                        set.Add(f.Name);
                    }
                }
            }
            catch
            {
            }
            try
            {
                // Rhino fonts contribute their QuartetName, which is a family-level name, so
                // several faces of one family add only a single entry.
                Rhino.DocObjects.Font[] rhinoFonts = Rhino.DocObjects.Font.InstalledFonts();
                if (rhinoFonts != null)
                {
                    foreach (Rhino.DocObjects.Font f in rhinoFonts)
                    {
                        if (f == null)
                        {
                            continue;
                        }
                        string name = f.QuartetName;
                        if (!string.IsNullOrWhiteSpace(name))
                        {
                            set.Add(name);
                        }
                    }
                }
            }
            catch
            {
            }
            List<string> list = new List<string>(set);
            // Sorting uses the current culture and ignores case, matching the order a user expects
            // to see in the list.
            list.Sort(StringComparer.CurrentCultureIgnoreCase);
            return list;
        }

        // Повертає об'єднаний список шрифтів на macOS.
        private static List<string> GetSortedFontFamiliesMac()
        {
            // Same merge-and-sort steps as the Windows path.
            HashSet<string> set = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            try
            {
                foreach (FontFamily f in Fonts.AvailableFontFamilies)
                {
                    if (f != null && !string.IsNullOrWhiteSpace(f.Name))
                    {
                        set.Add(f.Name);
                    }
                }
            }
            catch
            {
            }
            try
            {
                Rhino.DocObjects.Font[] rhinoFonts = Rhino.DocObjects.Font.InstalledFonts();
                if (rhinoFonts != null)
                {
                    foreach (Rhino.DocObjects.Font f in rhinoFonts)
                    {
                        if (f == null)
                        {
                            continue;
                        }
                        string name = f.QuartetName;
                        if (!string.IsNullOrWhiteSpace(name))
                        {
                            set.Add(name);
                        }
                    }
                }
            }
            catch
            {
            }
            List<string> list = new List<string>(set);
            list.Sort(StringComparer.CurrentCultureIgnoreCase);
            return list;
        }
    }

    // Діалог вибору шрифту з системного списку.
    public class FENSABEX_DIMSTY_FontPicker : Dialog<string>
    {
        // Список унікальних родин шрифтів, що доступні в системі.
        private readonly ListBox fontListBox;
        // Прапорець, що блокує повторну обробку події вибору під час службового підвантаження.
        private bool suppressSelectionHandler;

        // Ініціалізує діалог вибору шрифту і опціонально попередньо обирає початкову назву.
        public FENSABEX_DIMSTY_FontPicker(string initialSelection)
        {
            Title = VELBEREX_Localization.L("FontPickerTitle");
            ClientSize = new Size(360, 480);
            Padding = new Padding(10);
            Resizable = true;
            BackgroundColor = FENSABEX_DIMSTY_Tokens.DialogBg;

            // The list is built once when the dialog is created, and it is not refreshed while the
            // dialog is open.
            List<string> families = FENSABEX_DIMSTY_FontHelper.GetSortedFontFamilies();
            fontListBox = new ListBox { Height = 400 };
            foreach (string f in families)
            {
                fontListBox.Items.Add(f);
            }
            // An empty or null initial value leaves nothing selected. Otherwise the first
            // case-insensitive match is selected.
            if (!string.IsNullOrEmpty(initialSelection))
            {
                // The flag is raised around the programmatic selection so that pre-selecting the
                // current font cannot count as the user's choice.
                suppressSelectionHandler = true;
                for (int i = 0; i < fontListBox.Items.Count; i++)
                {
                    if (string.Equals(fontListBox.Items[i].Text, initialSelection, StringComparison.OrdinalIgnoreCase))
                    {
                        fontListBox.SelectedIndex = i;
                        break;
                    }
                }
                suppressSelectionHandler = false;
            }
            // The handler is attached only after the pre-selection, so the flag is a second guard
            // and the pre-selection does not close the dialog.
            fontListBox.SelectedIndexChanged += OnSelectedIndexChanged;

            Button btnCancel = new Button { Text = VELBEREX_Localization.L("Cancel"), Width = 100 };
            btnCancel.Click += OnCancelClick;
            // The picker has no OK button. Esc or Cancel returns null, and a click on a font
            // returns its name.
            AbortButton = btnCancel;

            Content = new TableLayout
            {
                Padding = new Padding(10),
                Spacing = new Size(5, 5),
                Rows =
                {
                    new TableRow(new TableCell { Control = new Label { Text = VELBEREX_Localization.L("FontPickerLabel"), TextColor = FENSABEX_DIMSTY_Tokens.TextColor } }),
                    new TableRow(new TableCell { Control = fontListBox }) { ScaleHeight = true },
                    new TableRow(new TableCell { Control = new TableLayout
                    {
                        Spacing = new Size(5, 0),
                        Rows = { new TableRow(null, new TableCell { Control = btnCancel }, null) }
                    } })
                }
            };
        }

        // Обробляє вибір елемента у списку шрифтів і закриває діалог з обраною назвою.
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (suppressSelectionHandler)
            {
                return;
            }
            if (fontListBox.SelectedIndex < 0)
            {
                return;
            }
            // The flag is set before Close so that any further selection events raised while the
            // dialog is closing are ignored and Close runs only once.
            suppressSelectionHandler = true;
            // The closing value becomes the string returned by ShowModal in the caller.
            Close(fontListBox.SelectedValue.ToString());
        }

        // Закриває діалог без встановлення результату.
        private void OnCancelClick(object sender, EventArgs e)
        {
            // A null result tells OnPickFontClick to keep the font field unchanged.
            Close(null);
        }
    }

    // Діалог створення стилю розмірів.
    // Дає вибір назви стилю, масштабу і шрифту з системного списку.
    // Після натискання кнопки OK повертає введені дані викликачеві.
    public class FENSABEX_DIMSTY_Dialog : Dialog<bool>
    {
        // Поле введення назви стилю у головному вікні.
        private readonly TextBox txtName;
        // Поле введення масштабу з необов'язковим суфіксом одиниць.
        private readonly TextBox txtScale;
        // Поле назви обраного системного шрифту.
        private readonly TextBox txtFont;
        // Мітка з поточним іменем стилю розмірів у документі.
        private readonly Label lblCurrent;
        // Прапорець скасування; керує кодом виходу у викликача.
        private bool userCancelled;

        // Назва нового стилю, підтверджена користувачем.
        public string ResultName { get; private set; }
        // Масштаб нового стилю у міліметрах.
        public double ResultScale { get; private set; }
        // Назва шрифту нового стилю.
        public string ResultFontName { get; private set; }

        // Ініціалізує розташування елементів; отримує назву поточного стилю розмірів у документі.
        public FENSABEX_DIMSTY_Dialog(string currentStyleName)
        {
            // Starting as cancelled means closing the window any way other than a successful OK is
            // reported as a cancel.
            userCancelled = true;

            Title = VELBEREX_Localization.L("DialogTitle");
            ClientSize = new Size(360, 240);
            Padding = new Padding(10);
            Resizable = false;
            MinimumSize = new Size(360, 240);
            BackgroundColor = FENSABEX_DIMSTY_Tokens.DialogBg;

            // A null current style name is replaced with the localized fallback text, so the label
            // never ends with an empty name.
            lblCurrent = new Label { Text = VELBEREX_Localization.L("LabelCurrentPrefix") + (currentStyleName ?? VELBEREX_Localization.L("StyleFallback")), TextColor = FENSABEX_DIMSTY_Tokens.TextColor };

            txtName = new TextBox { Width = 220 };

            txtScale = new TextBox { Width = 220 };

            // Поле показу назви обраного шрифту у режимі лише-читання.
            txtFont = new TextBox { Width = 180, ReadOnly = true };

            // The font field is read-only, so this button is the only way to set the font.
            Button btnPickFont = new Button { Text = VELBEREX_Localization.L("ButtonPickFont"), Width = 32 };
            btnPickFont.Click += OnPickFontClick;

            Button btnOk = new Button { Text = VELBEREX_Localization.L("OK"), Width = 100 };
            btnOk.Click += OnOkClick;

            Button btnCancel = new Button { Text = VELBEREX_Localization.L("Cancel"), Width = 100 };
            btnCancel.Click += OnCancelClick;

            // Рядок із полем шрифту і кнопкою вибору шрифту.
            StackLayout fontRow = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing = 4,
                Items = { txtFont, btnPickFont }
            };

            // Рядок зі службовими кнопками OK і Скасувати.
            StackLayout buttonRow = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing = 8,
                HorizontalContentAlignment = HorizontalAlignment.Right,
                Items = { btnOk, btnCancel }
            };

            Content = new TableLayout
            {
                Padding = new Padding(10),
                Spacing = new Size(8, 8),
                Rows =
                {
                    new TableRow(new TableCell { Control = lblCurrent }),
                    new TableRow(new Label { Text = VELBEREX_Localization.L("LabelNewStyle") }),
                    new TableRow(new Label { Text = VELBEREX_Localization.L("NameLabel"), TextColor = FENSABEX_DIMSTY_Tokens.TextColor }, txtName),
                    new TableRow(new Label { Text = VELBEREX_Localization.L("ScaleLabel"), TextColor = FENSABEX_DIMSTY_Tokens.TextColor }, txtScale),
                    new TableRow(new Label { Text = VELBEREX_Localization.L("FontLabel"), TextColor = FENSABEX_DIMSTY_Tokens.TextColor }, fontRow),
                    new TableRow(new Label { Text = VELBEREX_Localization.L("LabelNewStyle") }),
                    new TableRow(null, new TableCell { Control = buttonRow })
                }
            };

            // Enter triggers OK validation and Esc triggers Cancel, through the same handlers as
            // the buttons.
            DefaultButton = btnOk;
            AbortButton = btnCancel;
        }

        // Повертає true, якщо користувач скасував діалог, і false, якщо він натиснув OK.
        public bool UserCancelled { get { return userCancelled; } }

        // Обробник кнопки OK; спершу перевіряє всі поля, а потім закриває діалог із позитивним результатом.
        private void OnOkClick(object sender, EventArgs e)
        {
            try
            {
                // Name, scale and font are checked in this order. The first failure shows a
                // message and returns, which keeps the dialog open with the user's input intact.
                string name = (txtName.Text ?? "").Trim();
                if (string.IsNullOrEmpty(name))
                {
                    MessageBox.Show(VELBEREX_Localization.L("ErrEmptyName"), MessageBoxType.Information);
                    return;
                }
                double scale;
                // The scale is stored in millimeters, converted from any inch or foot suffix.
                if (!FENSABEX_DIMSTY_LocaleParse.TryParseScale((txtScale.Text ?? "").Trim(), out scale))
                {
                    MessageBox.Show(VELBEREX_Localization.L("ErrBadScale"), MessageBoxType.Information);
                    return;
                }
                string font = (txtFont.Text ?? "").Trim();
                if (string.IsNullOrEmpty(font))
                {
                    MessageBox.Show(VELBEREX_Localization.L("ErrEmptyFont"), MessageBoxType.Information);
                    return;
                }

                // Results are assigned only after all three checks pass, so after a cancel they
                // keep their defaults: null names and a scale of 0.
                ResultName = name;
                ResultScale = scale;
                ResultFontName = font;

                // The only place the cancel flag is cleared, right before closing with true.
                userCancelled = false;
                Close(true);
            }
            catch (Exception ex)
            {
                // An unexpected error closes the dialog with false and leaves userCancelled true,
                // so the caller treats it like a cancel.
                RhinoApp.WriteLine(VELBEREX_Localization.L("CmdError") + ex.Message);
                RhinoApp.WriteLine(VELBEREX_Localization.L("CheckConsoleHint"));
                Close(false);
            }
        }

        // Відкриває діалог вибору шрифту і, за підтвердження вибору, підставляє обрану назву у поле txtFont.
        private void OnPickFontClick(object sender, EventArgs e)
        {
            try
            {
                // The current font text is passed so that the picker opens with that font already
                // selected.
                string picked = new FENSABEX_DIMSTY_FontPicker(txtFont.Text).ShowModal(this);
                // Cancel in the picker returns null, which leaves the previous font in place.
                if (!string.IsNullOrEmpty(picked))
                {
                    txtFont.Text = picked;
                }
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine(VELBEREX_Localization.L("DlgFontError") + ex.Message);
                RhinoApp.WriteLine(VELBEREX_Localization.L("CheckConsoleHint"));
            }
        }

        // Обробник кнопки Скасувати; закриває діалог з негативним результатом.
        private void OnCancelClick(object sender, EventArgs e)
        {
            // Set again here for clarity. No path before this point clears it except a successful
            // OK, which closes the dialog.
            userCancelled = true;
            Close(false);
        }
    }
}
