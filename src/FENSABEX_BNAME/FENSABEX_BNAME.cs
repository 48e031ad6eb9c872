/*
 * Routes the rename command's messages: Log discards its text, while Hint and Error print it to
 * the command line with a fixed prefix.
 */
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Input;
using Rhino.Input.Custom;

namespace VELBEREX
{
    public static class FENSABEX_BNAME_Config
    {
        public static void Log(string msg) { /* silent */ }
        public static void Hint(string msg) { RhinoApp.WriteLine("FENSABEX_BNAME: info | " + msg); }
        public static void Error(string msg) { RhinoApp.WriteLine("FENSABEX_BNAME: error | " + msg); }
    }
}
