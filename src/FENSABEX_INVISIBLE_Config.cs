/*
 * Writes tagged messages to the Rhino command line and can create a red marker layer in a
 * document. The three writers differ only in their prefix, and MarkError adds a layer at most once
 * per document.
 */
using System.Drawing;
using Rhino;
using Rhino.DocObjects.Tables;

namespace VELBEREX
{
    /// <summary>
    /// 全域設定。
    /// </summary>
    public static class FENSABEX_INVISIBLE_Config
    {
        /// <summary>錯誤層（Rhino Layer 名）</summary>
        public const string ERROR_LAYER = "0-FENSABEX-ERROR";

        // -------------------------------------------------------
        //  訊息輸出（寫 Rhino 指令行）
        // -------------------------------------------------------
        public static void Info(string msg)
        {
            RhinoApp.WriteLine("[FENSABEX_GROUP] " + msg);
        }

        /// <summary>
        /// The location comes before the dash, so Error("X", "boom") prints "[FENSABEX_GROUP ERROR]
        /// X — boom".
        /// </summary>
        public static void Error(string where, string msg)
        {
            RhinoApp.WriteLine("[FENSABEX_GROUP ERROR] " + where + " — " + msg);
        }

        public static void Hint(string msg)
        {
            RhinoApp.WriteLine("[FENSABEX_GROUP HINT] " + msg);
        }

        /// <summary>確保紅色錯誤層存在，作為視覺提示。</summary>
        public static void MarkError(RhinoDoc rdoc, System.Exception ex)
        {
            // A null document does nothing.
            if (rdoc == null) return;
            // Any failure while looking up or adding the layer is swallowed, so a caller's catch
            // block can call this without risk of a second exception.
            try
            {
                // The second argument is the value returned when no layer matches, so a negative
                // result means the layer is missing and is then added.
                if (rdoc.Layers.FindByFullPath(ERROR_LAYER, -1) < 0)
                {
                    var layer = new Rhino.DocObjects.Layer { Name = ERROR_LAYER, Color = Color.Red };
                    rdoc.Layers.Add(layer);
                }
            }
            catch { }
        }
    }
}
