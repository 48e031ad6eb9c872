/*
 * Defines a static Log method that accepts a message string and performs no action.
 */
using Rhino;

namespace VELBEREX
{
    public static class FENSABEX_TSW_Config
    {
        public static void Log(string msg)
        {
        }
    }
}
