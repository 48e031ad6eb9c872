/*
 * Holds one row of the merge dialog: a layer's table index and its full path.
 */
namespace VELBEREX
{
    /// <summary>合并层对话框中的一行。</summary>
    public class FENSABEX_MergeLayer_Row
    {
        public int LayerIndex { get; set; }

        public string FullPath { get; set; }
    }
}
