/*
 * Command-line output for the layer-lock command: warnings and info share one prefix, hints use
 * another, and errors join a tag and a message.
 */
using Rhino;

namespace VELBEREX
{
    /// <summary>
    /// FENSABEX_LLA 전용 이력 — 배포 시 비출력, 실패 시 명령줄만.
    /// </summary>
    internal static class FENSABEX_LLA_Messages
    {
        public static void SilentLog(string message) { }

        public static void WarnLog(string message)
        {
            RhinoApp.WriteLine(ql.sc.nA() + message);
        }

        public static void InfoLog(string message)
        {
            RhinoApp.WriteLine(ql.sc.nA() + message);
        }

        /// <summary>
        /// SilentLog and DebugLog have empty bodies, so any text passed to them is dropped.
        /// </summary>
        public static void DebugLog(string message) { }

        public static void ErrorLog(string tag, string message)
        {
            RhinoApp.WriteLine(ql.sc.B() + tag + ql.sc.b() + message);
        }

        public static void HintLog(string message)
        {
            RhinoApp.WriteLine(ql.sc.na() + message);
        }
    }
}
