/*
 * Provides a static Log method that accepts a message and discards it, doing nothing.
 */
using Rhino;

namespace VELBEREX
{
    public static class FENSABEX_ASS_Config
    {
        public static void Log(string msg)
        {
        }
    }
}
