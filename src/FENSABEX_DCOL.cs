/*
 * Rhino command that asks for one or more annotation objects, opens the color dialog, and writes
 * the chosen color into each object's own attributes. Selection, color choice and writing run in
 * that order. Each early exit returns Cancel or Failure before the document is touched, and all
 * writes share one undo record.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Input.Custom;
using Rhino.UI;

namespace VELBEREX
{
    // Altera a cor individual dos objetos selecionados.
    public class FENSABEX_DCOL : Command
    {
        public override string EnglishName => "FENSABEX_DCOL";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            // The active document, not the doc argument, is read and modified throughout. With no
            // document open, the command fails before any prompt.
            var rdoc = RhinoDoc.ActiveDoc;
            if (rdoc == null)
            {
                RhinoApp.WriteLine(EnglishName + " erro: sem documento ativo.");
                RhinoApp.WriteLine("Suporte: suporte@plugin.example");
                return Result.Failure;
            }

            try
            {
                // Etapa 1: Selecionar anotações - permite múltiplas.
                var go = new GetObject();
                go.SetCommandPrompt("Selecionar objetos para atualizar os valores atuais das propriedades 'Camada' e 'Cor' no editor de propriedades");
                // Only annotation objects can be picked, whatever the prompt says. Group selection
                // picks whole groups, and subobjects cannot be picked.
                go.GeometryFilter = ObjectType.Annotation;
                go.GroupSelect = true;
                go.SubObjectSelect = false;

                // At least one object is required, and 0 means no upper limit. Cancelling gives a
                // non-Success result, which is returned as Cancel.
                go.GetMultiple(1, 0);
                if (go.CommandResult() != Result.Success)
                {
                    return Result.Cancel;
                }

                var selectedObjects = new List<RhinoObject>();
                for (int i = 0; i < go.ObjectCount; i++)
                {
                    // Null references are skipped, so the list can end up shorter than
                    // ObjectCount.
                    var rhinoObj = go.Object(i).Object();
                    if (rhinoObj != null)
                    {
                        selectedObjects.Add(rhinoObj);
                    }
                }

                if (selectedObjects.Count == 0)
                {
                    RhinoApp.WriteLine(EnglishName + " erro: nenhum objeto selecionado.");
                    RhinoApp.WriteLine("Entre em contato: suporte@plugin.example");
                    return Result.Failure;
                }

                // Etapa 2: Mostrar dialog nativo de seleção de cor.
                // Usa a cor do primeiro objeto como sugestão inicial.
                var selectedColor = System.Drawing.Color.Red; // fallback
                // The dialog starts from the first object's own color only when that object's
                // color already comes from the object. Any other color source leaves the red
                // default.
                var firstAttrs = selectedObjects[0].Attributes;
                if (firstAttrs.ColorSource == ObjectColorSource.ColorFromObject)
                {
                    selectedColor = firstAttrs.ObjectColor;
                }

                // ShowColorDialog edits selectedColor in place and returns false when the user
                // cancels, in which case no object is changed.
                if (!Rhino.UI.Dialogs.ShowColorDialog(ref selectedColor))
                {
                    return Result.Cancel;
                }

                // Etapa 3: Aplicar a cor em cada objeto.
                uint undoSerial = rdoc.BeginUndoRecord(EnglishName);
                int successCount = 0;
                int failureCount = 0;

                try
                {
                    foreach (var rhinoObj in selectedObjects)
                    {
                        try
                        {
                            // Edits are made on a duplicate, and the object changes only when
                            // ModifyAttributes hands the copy to the document's object table.
                            var attr = rhinoObj.Attributes.Duplicate();

                            // Define a cor como permanente no objeto.
                            attr.ColorSource = ObjectColorSource.ColorFromObject;
                            attr.ObjectColor = selectedColor;

                            // The true argument is the quiet flag. A false return counts as a
                            // failure without a message, while an exception is counted and its
                            // message printed. Either way the loop moves on to the next object.
                            if (rdoc.Objects.ModifyAttributes(rhinoObj, attr, true))
                            {
                                successCount++;
                            }
                            else
                            {
                                failureCount++;
                            }
                        }
                        catch (Exception err)
                        {
                            failureCount++;
                            RhinoApp.WriteLine(EnglishName + " erro ao alterar cor: " + err.Message);
                        }
                    }
                }
                finally
                {
                    // The undo record is closed even if the loop throws, so one Undo reverts every
                    // color set by this run.
                    rdoc.EndUndoRecord(undoSerial);
                }

                rdoc.Views.Redraw();

                // The command returns Success even when some or all objects failed, and it prints
                // only the failure count.
                if (failureCount > 0)
                {
                    RhinoApp.WriteLine(EnglishName + ": " +
                        failureCount.ToString() + " falha(s). Suporte: suporte@plugin.example");
                }

                return Result.Success;
            }
            catch (Exception err)
            {
                RhinoApp.WriteLine(EnglishName + " erro: " + err.Message);
                RhinoApp.WriteLine("Suporte: suporte@plugin.example");
                return Result.Failure;
            }
        }
    }
}
