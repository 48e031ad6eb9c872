/*
 * Writes command-line output for the layer-visibility command: errors as prefix, tag, separator
 * and message, info with its own prefix, while SilentLog discards its input.
 */
using Rhino;

namespace VELBEREX
{
    /// <summary>
    /// FENSABEX_LEO 전용 이력 출력 — 실패 시 명령줄만.
    /// </summary>
    internal static class FENSABEX_LEO_Messages
    {
        public static void SilentLog(string message) { }

        public static void ErrorLog(string tag, string message)
        {
            RhinoApp.WriteLine(ql.sc.B() + tag + ql.sc.b() + message);
        }

        public static void InfoLog(string message)
        {
            RhinoApp.WriteLine(ql.sc.NV() + message);
        }
    }
}
