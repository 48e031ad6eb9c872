/*
 * Declares a static Log method that receives a message and discards it without output.
 */
using Rhino;

namespace VELBEREX
{
    public static class FENSABEX_TEXTSIZE_Config
    {
        public static void Log(string msg)
        {
        }
    }
}
