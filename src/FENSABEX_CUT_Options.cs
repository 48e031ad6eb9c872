/*
 * Holds the cutting depth, which starts at the millimetre default.
 */
namespace VELBEREX
{
    public class FENSABEX_CUT_Options
    {
        public double Depth = FENSABEX_CUT_Defaults.DEFAULT_DEPTH_MM;
    }
}
