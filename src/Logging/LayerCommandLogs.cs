/*
 * Groups small static loggers, one per command, that print to the Rhino command line through
 * RhinoApp.WriteLine. Each level puts its own prefix before the message. Every Error method builds
 * the same line shape: a prefix, the location argument, a separator, then the message.
 * FENSABEX_SLA writes through SlaLog and FENSABEX_ULA through UlaLog.
 */
using Rhino;
using ql;

namespace VELBEREX.Logging
{
    internal static class OlaLog
    {
        public static void Info(string msg) { }

        public static void Warn(string msg)
        {
            RhinoApp.WriteLine(sc.ol() + msg);
        }

        public static void Debug(string msg)
        {
        }

        /// <summary>
        /// where names the failing place, such as a command name, and msg carries the detail, such
        /// as an exception message.
        /// </summary>
        public static void Error(string where, string msg)
        {
            RhinoApp.WriteLine(sc.B() + where + sc.b() + msg);
        }

        public static void Hint(string msg)
        {
            RhinoApp.WriteLine(sc.oM() + msg);
        }
    }

    internal static class LayerLog
    {
        public static void Info(string msg)
        {
        }

        public static void Warn(string msg)
        {
            RhinoApp.WriteLine(sc.oI() + msg);
        }

        /// <summary>
        /// Notice writes with the same prefix as Warn, so the two cannot be told apart in the
        /// output.
        /// </summary>
        public static void Notice(string msg)
        {
            RhinoApp.WriteLine(sc.oI() + msg);
        }

        public static void Debug(string msg)
        {
        }

        public static void Error(string where, string msg)
        {
            RhinoApp.WriteLine(sc.B() + where + sc.b() + msg);
        }

        public static void Hint(string msg)
        {
            RhinoApp.WriteLine(sc.oi() + msg);
        }
    }

    internal static class SlaLog
    {
        public static void Info(string msg) { }

        public static void Warn(string msg)
        {
            RhinoApp.WriteLine(sc.op() + msg);
        }

        public static void Debug(string msg)
        {
        }

        public static void Error(string where, string msg)
        {
            RhinoApp.WriteLine(sc.B() + where + sc.b() + msg);
        }

        public static void Hint(string msg)
        {
            RhinoApp.WriteLine(sc.oQ() + msg);
        }
    }

    internal static class OnLog
    {
        public static void Info(string msg) { }

        public static void Error(string where, string msg)
        {
            RhinoApp.WriteLine(sc.B() + where + sc.b() + msg);
        }

        public static void Warn(string msg)
        {
            RhinoApp.WriteLine(sc.oN() + msg);
        }
    }

    /// <summary>
    /// Unlike the other classes here, UlaLog prints Info messages, which is how the unlock command
    /// reports that no layer is locked.
    /// </summary>
    internal static class UlaLog
    {
        public static void Info(string msg)
        {
            RhinoApp.WriteLine(sc.os() + msg);
        }

        public static void Success(string msg) { }

        public static void Error(string where, string msg)
        {
            RhinoApp.WriteLine(sc.B() + where + sc.b() + msg);
        }

        public static void Hint(string msg)
        {
            RhinoApp.WriteLine(sc.oT() + msg);
        }
    }
}
