/*
 * Static helpers that write to the Rhino command console: an error line that joins a location with
 * a message, or a hint line.
 */
using Rhino;

namespace VELBEREX
{
    public static class FENSABEX_TANGENT_Config
    {
        public static void Error(string where, string msg)
        {
            RhinoApp.WriteLine(ql.sc.B() + where + ql.sc.b() + msg);
        }

        public static void Hint(string msg)
        {
            RhinoApp.WriteLine(ql.sc.a() + msg);
        }
    }
}
