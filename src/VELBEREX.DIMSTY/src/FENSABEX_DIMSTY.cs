/*
 * Asks the user, through a modal dialog, for a new dimension style's name, scale and font, then
 * adds that style to the active document. After the dialog closes, the command rejects a name held
 * by a live style or a font that cannot be resolved, sizes text and arrows from the model units,
 * and adds the style. Failures and exceptions are reported on the command line and return
 * Result.Failure, while dismissing the dialog returns Result.Cancel.
 */
using System;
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

// Клас команди, включаючи основну логіку та інтерфейс.
namespace VELBEREX
{
    // Команда створення стилю розмірів.
    public class FENSABEX_DIMSTY : Rhino.Commands.Command
    {
        // Повертає англійську назву команди, що вводиться користувачем.
        public override string EnglishName { get { return VELBEREX_Localization.L("CommandName"); } }

        // Створює новий стиль розмірів із заданими назвою, масштабом і шрифтом у поточному документі.
        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                if (doc == null)
                {
                    RhinoApp.WriteLine(VELBEREX_Localization.L("NoActiveDocument"));
                    return Result.Failure;
                }

                // Localized placeholder shown in the dialog when the document has no current
                // dimension style.
                string currentName = VELBEREX_Localization.L("StyleFallback");
                DimensionStyle cur = doc.DimStyles.Current;
                if (cur != null)
                {
                    currentName = cur.Name;
                }

                FENSABEX_DIMSTY_Dialog dialog = new FENSABEX_DIMSTY_Dialog(currentName);
                // A false result means the dialog was dismissed, so none of its Result properties
                // are read.
                bool next = dialog.ShowModal(RhinoEtoApp.MainWindow);
                if (!next)
                {
                    return Result.Cancel;
                }

                DimensionStyle existing = doc.DimStyles.FindName(dialog.ResultName);
                // A deleted style that still holds the name does not block reuse of that name.
                if (existing != null && !existing.IsDeleted)
                {
                    RhinoApp.WriteLine(VELBEREX_Localization.L("StyleNameExists") + dialog.ResultName);
                    return Result.Failure;
                }

                // The font is looked up by family name with bold and italic off, and a null result
                // means no installed font matched.
                Rhino.DocObjects.Font font = Rhino.DocObjects.Font.FromQuartetProperties(dialog.ResultFontName, false, false);
                if (font == null)
                {
                    RhinoApp.WriteLine(VELBEREX_Localization.L("FontNotFound") + dialog.ResultFontName);
                    RhinoApp.WriteLine(VELBEREX_Localization.L("FontNotFoundHint"));
                    return Result.Failure;
                }
                
                // Розрахунок розмірів тексту та стрілок відносно одиниць документа.
                double baseSize = FENSABEX_DIMSTY_Units.BaseSize(doc);

                // Text height and arrow length both take the unit-based size: 1.0 in a millimeter
                // document, 0.001 in a meter document. The dialog's scale goes separately into
                // DimensionScale.
                DimensionStyle ds = new DimensionStyle();
                ds.Name = dialog.ResultName;
                ds.DimensionScale = dialog.ResultScale;
                ds.TextHeight = baseSize;
                ds.ArrowLength = baseSize;
                ds.Font = font;

                // The style is added as a regular document style, not a reference one, and a
                // negative index means the table refused it.
                int idx = doc.DimStyles.Add(ds, false);
                if (idx < 0)
                {
                    RhinoApp.WriteLine(VELBEREX_Localization.L("StyleAddFailed"));
                    RhinoApp.WriteLine(VELBEREX_Localization.L("CloseDimensionDialog"));
                    return Result.Failure;
                }

                doc.Views.Redraw();

                return Result.Success;
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine(VELBEREX_Localization.L("UnexpectedError") + ex.Message);
                RhinoApp.WriteLine(VELBEREX_Localization.L("CheckConsoleHint"));
                return Result.Failure;
            }
        }
    }
}
