/*
 * Holds one layer's settings as five text fields that all start from the same default. Clone
 * copies each field into a new item, so later edits to the copy leave the original unchanged.
 */
namespace VELBEREX
{
    public class FENSABEX_MakeLayer_LayerItem
    {
        public string Name = ql.sc.J();
        public string ColorHex = ql.sc.J();
        public string Linetype = ql.sc.J();
        public string PrintHex = ql.sc.J();
        public string PrintWidth = ql.sc.J();

        public FENSABEX_MakeLayer_LayerItem Clone()
        {
            return new FENSABEX_MakeLayer_LayerItem
            {
                Name = Name,
                ColorHex = ColorHex,
                Linetype = Linetype,
                PrintHex = PrintHex,
                PrintWidth = PrintWidth,
            };
        }
    }
}
