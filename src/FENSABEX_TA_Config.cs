/*
 * Holds a static Log method whose empty body ignores every message passed in.
 */
using Rhino;

namespace VELBEREX
{
    public static class FENSABEX_TA_Config
    {
        public static void Log(string msg)
        {
        }
    }
}
