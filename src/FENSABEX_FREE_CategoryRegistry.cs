/*
 * Plain settable record holding one category's label, full name, macro and recommended text.
 */
using Rhino;

namespace VELBEREX
{
    public class FENSABEX_FREE_CategoryInfo
    {
        public string Label       { get; set; }
        public string FullName    { get; set; }
        public string Macro       { get; set; }
        public string Recommended { get; set; }
    }
}
