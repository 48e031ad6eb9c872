/*
 * Console logging for FENSABEX_ALL. Error prints the location and message after two prefixes, Hint
 * prints one prefix before the message, and Info discards its message.
 */
using Rhino;

namespace VELBEREX
{
    internal static class FENSABEX_ALL_Log
    {
        public static void Info(string msg)
        {
        }

        public static void Error(string @where, string msg)
        {
            RhinoApp.WriteLine(ql.sc.B() + @where + ql.sc.b() + msg);
        }

        public static void Hint(string msg)
        {
            RhinoApp.WriteLine(ql.sc.mY() + msg);
        }
    }
}
