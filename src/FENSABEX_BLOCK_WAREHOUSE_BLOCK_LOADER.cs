/*
 * Builds the block picker's item list from one .3dm file. The file is opened as a headless Rhino
 * document and its instance definitions are walked in index order. Each definition is rendered as
 * a square top-view wireframe thumbnail, converted to an Eto bitmap, and returned sorted by name.
 * Failures are written to the Rhino command line through FENSABEX_BLOCK_WAREHOUSE_Msg.Error and
 * leave an empty or partial list. The document is disposed in all cases.
 */
using Eto.Drawing;
using Rhino;
using Rhino.DocObjects;
using Rhino.Display;
using Rhino.FileIO;
using Rhino.UI;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace VELBEREX
{
    /// <summary>
    /// ToString returns Name, so any list control that displays the item shows the block name.
    /// </summary>
    public class FENSABEX_BLOCK_WAREHOUSE_BlockItem
    {
        public string Name = "";
        public Eto.Drawing.Bitmap Preview = null;
        public string SourceFile = "";
        public override string ToString() { return Name; }
    }

    public static class FENSABEX_BLOCK_WAREHOUSE_BlockLoader
    {
        public static List<FENSABEX_BLOCK_WAREHOUSE_BlockItem> LoadFromFile(string sourceFile)
        {
            var list = new List<FENSABEX_BLOCK_WAREHOUSE_BlockItem>();
            RhinoDoc srcDoc = null;
            try
            {
                // A null result means the file could not be read, so it is logged and the empty
                // list is returned.
                srcDoc = RhinoDoc.OpenHeadless(sourceFile);
                if (srcDoc == null)
                {
                    FENSABEX_BLOCK_WAREHOUSE_Msg.Error("블록 읽기 실패: " + sourceFile);
                    return list;
                }

                int thumb = FENSABEX_BLOCK_WAREHOUSE_Config.THUMB_SIZE;
                // Names are compared case-insensitively, so for "Door" and "DOOR" only the first
                // one to produce a thumbnail is kept.
                HashSet<string> seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

                for (int i = 0; i < srcDoc.InstanceDefinitions.Count; i++)
                {
                    InstanceDefinition idef = srcDoc.InstanceDefinitions[i];
                    if (idef == null) continue;
                    if (idef.IsDeleted) continue;
                    // Names that are empty or contain only whitespace are skipped.
                    if (string.IsNullOrWhiteSpace(idef.Name)) continue;
                    // 숨김 블록(이름 앞 '*')도 목록에 포함한다.

                    if (seen.Contains(idef.Name)) continue;

                    System.Drawing.Bitmap preview = null;
                    try
                    {
                        // With THUMB_SIZE 96 this requests a 96×96 bitmap; any exception is
                        // treated the same as a null result.
                        preview = idef.CreatePreviewBitmap(DefinedViewportProjection.Top, DisplayMode.Wireframe, new System.Drawing.Size(thumb, thumb));
                    }
                    catch
                    {
                        preview = null;
                    }

                    // A block with no preview is left out of the list rather than listed without
                    // an image.
                    if (preview == null) continue;

                    Eto.Drawing.Bitmap etoBmp = null;
                    try { etoBmp = preview.ToEto(); }
                    catch (Exception ex) { FENSABEX_BLOCK_WAREHOUSE_Msg.Error("블록 썸네일 변환 실패 [" + idef.Name + "]: " + ex.Message); }
                    finally { preview.Dispose(); }
                    if (etoBmp == null) continue;

                    list.Add(new FENSABEX_BLOCK_WAREHOUSE_BlockItem
                    {
                        Name = idef.Name,
                        Preview = etoBmp,
                        SourceFile = sourceFile
                    });
                    // The name is recorded only after a successful add, so a later definition with
                    // the same name can still fill in after an earlier one failed.
                    seen.Add(idef.Name);
                }
            }
            catch (Exception ex)
            {
                // An exception here stops the loop, but items already collected are still sorted
                // and returned.
                FENSABEX_BLOCK_WAREHOUSE_Msg.Error("블록 로드 실패: " + ex.Message);
            }
            finally
            {
                if (srcDoc != null)
                {
                    try { srcDoc.Dispose(); }
                    catch { }
                }
            }
            // Ordinal, case-insensitive order puts "a_door" before "B_wall".
            list.Sort(delegate(FENSABEX_BLOCK_WAREHOUSE_BlockItem a, FENSABEX_BLOCK_WAREHOUSE_BlockItem b)
            {
                return string.Compare(a.Name, b.Name, StringComparison.OrdinalIgnoreCase);
            });
            return list;
        }
    }
}
