/*
 * Writes messages to the Rhino command line, each prefixed with a fixed tag; the two-argument form
 * joins message and detail with a vertical bar.
 */
using Rhino;

namespace A
{
    internal static class FENSABEX_LOG
    {
        public static void Info(string message)
        {
            RhinoApp.WriteLine("[FENSABEX] " + message);
        }

        public static void Info(string message, string detail)
        {
            RhinoApp.WriteLine("[FENSABEX] " + message + " | " + detail);
        }

        public static void Detail(string message)
        {
            RhinoApp.WriteLine("[FENSABEX][详细] " + message);
        }
    }
}
