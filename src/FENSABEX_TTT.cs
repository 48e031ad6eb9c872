/*
 * Adds a single text annotation to the Rhino document, placed interactively. The command asks for
 * a text height, reads the text from a modal dialog, then has the user pick a point while a
 * preview of the text follows the cursor. It uses the active viewport's construction plane and the
 * current dimension style. Cancelling at any prompt ends the command with Cancel, and any
 * exception is reported and returns Failure.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using Rhino;
using Rhino.Commands;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.UI;

namespace VELBEREX
{
    public class FENSABEX_TTT : Command
    {
        public override string EnglishName
        {
            get { return ql.sc.pe(); }
        }

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            try
            {
                if (doc == null)
                {
                    RhinoApp.WriteLine(ql.sc.QR());
                    return Result.Failure;
                }

                // Blank, unparsable or non-positive input keeps this default. For example "2.5"
                // gives 2.5, while "-1", "abc" or "1,5" keep the default, because the invariant
                // culture with Float style accepts no comma.
                double textHeight = FENSABEX_TTT_Config.GetDefaultTextHeight(doc, FENSABEX_TTT_Config.DEFAULT_HEIGHT);
                string heightInput = ql.sc.J();
                Result heightResult = RhinoGet.GetString(ql.sc.Qr() + textHeight.ToString(System.Globalization.CultureInfo.InvariantCulture) + ql.sc.QS(), true, ref heightInput);
                if (heightResult == Result.Cancel)
                {
                    return Result.Cancel;
                }

                double parsedHeight;
                if (heightResult == Result.Success && !string.IsNullOrWhiteSpace(heightInput) && double.TryParse(heightInput.Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out parsedHeight) && parsedHeight > 0)
                {
                    textHeight = parsedHeight;
                }

                string text;
                using (FENSABEX_TTT_InputDialog inputDialog = new FENSABEX_TTT_InputDialog())
                {
                    text = inputDialog.ShowModal(RhinoEtoApp.MainWindow);
                }
                // Null means the dialog was closed without confirming. Whitespace-only text also
                // cancels, so no empty text entity is ever created.
                if (text == null)
                {
                    return Result.Cancel;
                }
                if (string.IsNullOrWhiteSpace(text))
                {
                    return Result.Cancel;
                }

                RhinoView activeView = doc.Views.ActiveView;
                if (activeView == null)
                {
                    RhinoApp.WriteLine(ql.sc.Qs());
                    return Result.Failure;
                }

                // Read once here and used by both the preview and the final entity, so the placed
                // text has the same orientation that was previewed.
                Plane construction = activeView.ActiveViewport.ConstructionPlane();
                bool isPerspective = activeView.ActiveViewport.IsPerspectiveProjection;

                DimensionStyle styleCurrent = doc.DimStyles.Current;
                if (styleCurrent == null)
                {
                    RhinoApp.WriteLine(ql.sc.QT());
                    return Result.Failure;
                }

                // Fallback font name, used if the style has no font or reading it throws.
                string font = ql.sc.eN();
                try
                {
                    if (styleCurrent.Font != null && !string.IsNullOrWhiteSpace(styleCurrent.Font.QuartetName))
                    {
                        font = styleCurrent.Font.QuartetName;
                    }
                }
                catch { }

                string planeDescription = FENSABEX_TTT_Config.DescribePlane(construction);
                string viewportName = activeView.ActiveViewport.Name;
                RhinoApp.WriteLine(ql.sc.Qt() + planeDescription);
                if (isPerspective)
                {
                    RhinoApp.WriteLine(ql.sc.QU());
                    RhinoApp.WriteLine(ql.sc.Qu());
                }

                GetPoint gp = new GetPoint();
                gp.SetCommandPrompt(ql.sc.QV());
                gp.AcceptNothing(false);

                // The preview delegate reads these locals and draws text on a plane through the
                // cursor, spanned by the construction plane's X and Y axes.
                Plane construction2 = construction;
                double textHeight2 = textHeight;
                string text2 = text;
                string font2 = font;
                gp.DynamicDraw += delegate (object sender, GetPointDrawEventArgs e)
                {
                    // Errors while drawing are swallowed so a failed preview frame never aborts
                    // point picking. Height is positive after parsing unless the configured
                    // default is not, in which case DEFAULT_HEIGHT is used.
                    try
                    {
                        double textHeight3 = textHeight2;
                        if (textHeight3 <= 0)
                        {
                            textHeight3 = FENSABEX_TTT_Config.DEFAULT_HEIGHT;
                        }
                        Plane plane = new Plane(e.CurrentPoint, construction2.XAxis, construction2.YAxis);
                        // Drawn bottom-left aligned, matching the justification set on the entity
                        // below.
                        e.Display.Draw3dText(text2, FENSABEX_TTT_Config.PREVIEW_COLOR, plane, textHeight3, font2, false, false, TextHorizontalAlignment.Left, TextVerticalAlignment.Bottom);
                    }
                    catch (Exception) { }
                };

                // AcceptNothing(false) means Enter without a point does not count as a pick. Any
                // result other than a point, such as Escape, cancels.
                if (gp.Get() != GetResult.Point)
                {
                    return Result.Cancel;
                }

                Point3d point = gp.Point();
                Plane annotationPlane = new Plane(point, construction.XAxis, construction.YAxis);

                TextEntity textEntity = TextEntity.Create(text, annotationPlane, styleCurrent, false, 0, 0);
                if (textEntity == null)
                {
                    RhinoApp.WriteLine(ql.sc.Qv());
                    return Result.Failure;
                }

                // Overrides the style's height with the chosen value. A dimension scale of 1 keeps
                // the style's scale from enlarging it.
                textEntity.TextHeight = textHeight;
                textEntity.DimensionScale = 1;
                textEntity.Justification = TextJustification.BottomLeft;

                // The record is closed in finally, even if AddText throws. An empty Guid
                // afterwards means the object was not added.
                uint undoRecord = doc.BeginUndoRecord(EnglishName);
                Guid textEntityId;
                try
                {
                    textEntityId = doc.Objects.AddText(textEntity, new ObjectAttributes());
                }
                finally
                {
                    doc.EndUndoRecord(undoRecord);
                }

                if (textEntityId == Guid.Empty)
                {
                    RhinoApp.WriteLine(ql.sc.QW());
                    return Result.Failure;
                }

                doc.Views.Redraw();
                RhinoApp.WriteLine(ql.sc.Qw() + text + ql.sc.QX() + textHeight.ToString(System.Globalization.CultureInfo.InvariantCulture) + ql.sc.Qx() + planeDescription + ql.sc.Bc());
                return Result.Success;
            }
            catch (Exception ex)
            {
                RhinoApp.WriteLine(ql.sc.QY() + ex.Message);
                RhinoApp.WriteLine(ql.sc.Qy());
                return Result.Failure;
            }
        }
    }
}
