/*
 * Supplies a static Log method; its body is empty, so messages are dropped.
 */
using Rhino;

namespace VELBEREX
{
    public static class FENSABEX_TCO_Config
    {
        public static void Log(string msg)
        {
        }
    }
}
