/*
 * Turns a selection into a block: it collects objects, runs a naming dialog (optionally taking the
 * name from a picked text), picks a base point, builds an instance definition from copies shifted
 * so that point is the origin, inserts one instance back at the base point and deletes the
 * originals. The osnap settings are captured first and restored in the finally block, so the snap
 * modes used for a manual base point never outlive the command.
 */
using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.UI;

namespace VELBEREX
{
    public class FENSABEX_FB : Rhino.Commands.Command
    {
        public override string EnglishName => "FENSABEX_FB";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            // These are saved outside the try so the finally block can restore both values on
            // every exit, including early returns and exceptions.
            var oldOsnap = Rhino.ApplicationSettings.ModelAidSettings.Osnap;
            var oldSnapModes = Rhino.ApplicationSettings.ModelAidSettings.OsnapModes;

            try
            {
                // GetMultiple de objetos
                var getObj = new GetObject();
                getObj.SetCommandPrompt("Selecionar geometrias ou nomes para compor o bloco");
                // GroupSelect picks whole groups, and keeping preselected objects lets a selection
                // made before the command count toward the block.
                getObj.GroupSelect = true;
                getObj.SubObjectSelect = false;
                getObj.DeselectAllBeforePostSelect = false;

                // A minimum of 1 and a maximum of 0 means at least one object with no upper limit;
                // any result other than Object ends the command.
                var objResult = getObj.GetMultiple(1, 0);
                if (objResult != GetResult.Object)
                {
                    RhinoApp.WriteLine("Comando cancelado.");
                    return Result.Cancel;
                }

                int itemCount = getObj.ObjectCount;
                var rhinoObjects = new List<RhinoObject>();
                for (int i = 0; i < itemCount; i++)
                {
                    rhinoObjects.Add(getObj.Object(i).Object());
                }

                RhinoApp.WriteLine("Selecionados: " + itemCount.ToString() + " objetos.");

                // Dialog loop
                string initialName = FastBlockDialog.GenerateBlockName();
                // This holds the radio choice across dialog reopenings; after the loop, 0 uses the
                // bounding box center as the base point and 1 asks the user for a point.
                int nameMode = 0; // 0=auto, 1=manual
                string finalBlockName = initialName;

                // The loop exits only through the OK branch, whose name ValidateBlockName has
                // already checked. Every text-picking path sets finalBlockName and reopens the
                // dialog with it, so a name taken from text can still be edited and is validated
                // before use.
                while (true)
                {
                    var dlg = new FastBlockDialog(finalBlockName, nameMode);
                    // Any result other than true, including closing the window, counts as a
                    // cancel.
                    if (dlg.ShowModal(RhinoEtoApp.MainWindow) != true)
                    {
                        RhinoApp.WriteLine("Comando cancelado.");
                        return Result.Cancel;
                    }

                    nameMode = dlg.NameMode;

                    if (!dlg.PickFromText)
                    {
                        // Nome informado já validado no diálogo.
                        finalBlockName = dlg.BlockName;
                        break;
                    }

                    // Selecionar um texto para usar como nome do bloco.
                    var getText = new GetObject();
                    getText.SetCommandPrompt("Selecionar texto para o nome do bloco");
                    // Annotation also covers non-text annotations, hence the TextEntity check
                    // below.
                    getText.GeometryFilter = ObjectType.Annotation;
                    getText.SubObjectSelect = false;
                    getText.GroupSelect = false;
                    // Preselection is off so the objects already selected for the block are not
                    // taken as the text.
                    getText.EnablePreSelect(false, true);

                    var textResult = getText.Get();
                    if (textResult != GetResult.Object)
                    {
                        RhinoApp.WriteLine("Seleção de texto cancelada.");
                        // Reopening with the dialog's BlockName keeps whatever the user had typed
                        // before pressing Continuar.
                        finalBlockName = dlg.BlockName;
                        continue;
                    }

                    var textObj = getText.Object(0).Object();
                    var textGeom = textObj?.Geometry as Rhino.Geometry.TextEntity;

                    if (textGeom == null)
                    {
                        RhinoApp.WriteLine("Objeto selecionado não é texto.");
                        finalBlockName = dlg.BlockName;
                        continue;
                    }

                    var plainText = textGeom.PlainText ?? "";
                    plainText = plainText.Trim();
                    if (plainText.Length == 0)
                    {
                        RhinoApp.WriteLine("Texto vazio.");
                        finalBlockName = dlg.BlockName;
                        continue;
                    }

                    RhinoApp.WriteLine("Novo nome do bloco: " + plainText);
                    // There is no break here: the dialog opens again with this text as its
                    // proposed name.
                    finalBlockName = plainText;
                }

                // Calcular bounding box união
                var combinedBbox = BoundingBox.Empty;
                foreach (var obj in rhinoObjects)
                {
                    // Invalid boxes are skipped so that one unmeasurable object does not spoil the
                    // union; if none is valid, the command fails below.
                    var objBbox = obj.Geometry.GetBoundingBox(true);
                    if (objBbox.IsValid)
                    {
                        combinedBbox.Union(objBbox);
                    }
                }

                if (!combinedBbox.IsValid)
                {
                    RhinoApp.WriteLine("✗ ERRO: Bounding box inválido. Encerrando comando.");
                    return Result.Failure;
                }

                // Ponto base (bbox center ou GetPoint)
                Point3d basePoint;
                if (nameMode == 0)
                {
                    basePoint = combinedBbox.Center;
                    RhinoApp.WriteLine("Ponto-base automático: " + basePoint.ToString() + " (ok)");
                }
                else
                {
                    // Snap is forced on with the dialog's modes only for this pick.
                    Rhino.ApplicationSettings.ModelAidSettings.Osnap = true;
                    Rhino.ApplicationSettings.ModelAidSettings.OsnapModes = FastBlockDialog.BasePointOsnapModes;

                    var getPoint = new GetPoint();
                    getPoint.SetCommandPrompt("Selecionar ponto para base");
                    if (getPoint.Get() != GetResult.Point)
                    {
                        RhinoApp.WriteLine("Seleção de ponto cancelada.");
                        return Result.Cancel;
                    }
                    basePoint = getPoint.Point();
                    RhinoApp.WriteLine("Ponto-base escolhido: " + basePoint.ToString() + " (ok)");
                }

                // Translate geometrias para tirar do base point
                var translateMatrix = Rhino.Geometry.Transform.Translation(-basePoint.X, -basePoint.Y, -basePoint.Z);
                // Each copy is moved by minus the base point. With a base point of (10, 5, 0), a
                // vertex at (12, 5, 0) is stored at (2, 0, 0).
                var idefGeoms = new List<GeometryBase>();
                var idefAttrs = new List<ObjectAttributes>();

                foreach (var obj in rhinoObjects)
                {
                    // Only duplicates are transformed, so the originals stay untouched until
                    // deletion. Attributes are copied in the same order, which keeps both lists
                    // index-aligned for InstanceDefinitions.Add.
                    var geom = obj.Geometry.Duplicate();
                    geom.Transform(translateMatrix);
                    idefGeoms.Add(geom);
                    idefAttrs.Add(obj.Attributes.Duplicate());
                }

                // Add InstanceDefinition
                int idefIndex = doc.InstanceDefinitions.Add(finalBlockName, "", Point3d.Origin, idefGeoms, idefAttrs);
                // A negative index means no definition was created, so nothing is inserted or
                // deleted.
                if (idefIndex < 0)
                {
                    RhinoApp.WriteLine("✗ ERRO: InstanceDefinitions.Add falhou. ID: " + idefIndex.ToString() + " (ok)");
                    return Result.Failure;
                }

                // AddInstanceObject para inserir em coordenada original
                var translateBack = Rhino.Geometry.Transform.Translation(basePoint.X, basePoint.Y, basePoint.Z);
                // The reverse translation makes the instance coincide with the originals: the
                // stored (2, 0, 0) returns to (12, 5, 0).
                var instanceId = doc.Objects.AddInstanceObject(idefIndex, translateBack);
                if (instanceId == Guid.Empty)
                {
                    RhinoApp.WriteLine("✗ ERRO: doc.Objects.AddInstanceObject falhou.");
                    return Result.Failure;
                }

                // Deletar objetos originais
                int deletedCount = 0;
                foreach (var obj in rhinoObjects)
                {
                    // The second argument makes the delete quiet. Only successful deletions are
                    // counted, so the reported number can be lower than the selection count.
                    if (doc.Objects.Delete(obj.Id, true))
                    {
                        deletedCount++;
                    }
                }

                // Redraw
                doc.Views.Redraw();

                RhinoApp.WriteLine("✓ \"" + finalBlockName + "\" (ok) adicionado na InstanceDefinitions com o ID " + idefIndex.ToString() + " e substituido por " + deletedCount.ToString() + " objetos.");
                return Result.Success;
            }
            catch (Exception err)
            {
                // Any exception in the try is reported by its message and returns Failure, and the
                // snap settings are still restored.
                RhinoApp.WriteLine("ERRO em FENSABEX_FB: " + err.Message);
                RhinoApp.WriteLine("Entre em contato: suporte@plugin.example");
                return Result.Failure;
            }
            finally
            {
                // Restaurar
                Rhino.ApplicationSettings.ModelAidSettings.Osnap = oldOsnap;
                Rhino.ApplicationSettings.ModelAidSettings.OsnapModes = oldSnapModes;
            }
        }
    }
}
