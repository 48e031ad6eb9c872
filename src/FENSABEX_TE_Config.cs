/*
 * Offers a static Log method whose empty body leaves each message unrecorded.
 */
using Rhino;

namespace VELBEREX
{
    public static class FENSABEX_TE_Config
    {
        public static void Log(string msg)
        {
        }
    }
}
