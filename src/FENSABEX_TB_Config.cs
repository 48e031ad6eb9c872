/*
 * Exposes a static Log method that takes a message string and does nothing with it.
 */
using Rhino;

namespace VELBEREX
{
    public static class FENSABEX_TB_Config
    {
        public static void Log(string msg)
        {
        }
    }
}
